/*
 * Four color helpers that run guest routines against a RecompContext: arguments and results travel
 * in ctx.R0–R3, the stack lives in emulated memory addressed through ctx.R13, and each block adds
 * an estimated cost to Scheduler.Cycles and calls HandleEvents once NextEvent is reached.
 * GbaColorToRGB widens a 15-bit color into four bytes read back as one word. ScaleRGBColor
 * multiplies four bytes by a fixed-point factor. InterpolateRGBColorGradient fills an array of
 * packed colors between two endpoints using soft-float helpers. ClampPixelPos limits a two-word
 * position to a symmetric range. Each method pushes the return address and the registers it must
 * preserve, restores them at the end, and returns normally only when the popped address matches
 * the link register it was entered with.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a 15-bit color in R0 and returns in R0 the word read back from four stored bytes:
        /// bits 0–4, bits 5–9, bits 10–14, then zero. Each channel is shifted left 3, and its three
        /// new low bits become 7 when the channel's lowest bit is set. Example: 0x7FFF gives
        /// 31&lt;&lt;3|7 = 255 in every byte; a first channel of 16 gives 128, and 17 gives 136|7 =
        /// 143.
        /// </summary>
        public static void GbaColorToRGB(RecompContext ctx) {
            uint tmp;
            uint tmp2;
            uint res;
            // Link register with bit 0 cleared; the epilogue compares the popped return address
            // with it to choose between a plain return and IndirectJump.
            uint ret_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

            // Pushes R4 and LR (8 bytes), then reserves 4 more bytes at sp as the buffer the three
            // channel bytes and a zero are written into.
            tmp = ctx.R13; // sp
            tmp2 = tmp - 8U; // sp
            Memory.Write32(tmp2, ctx.R4); // sp
            Memory.Write32(tmp2 + 0x4U, ctx.R14); // lr
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2, 2);
            ctx.R13 = tmp - 8U; // sp
            ctx.R13 = ctx.R13 - 4U; // sp
            // Shifting left then right by 16 keeps only the low halfword, so 0x12347FFF becomes
            // 0x7FFF.
            ctx.R0 = ctx.R0 << 16; // r0 r0
            ctx.R2 = ctx.R0 >> 16; // r2, r0
            // R3 keeps a copy for the third channel because R2 is reused as the buffer address
            // before that channel is extracted.
            ctx.R3 = ctx.R2; // r3 r2
            ctx.R4 = ctx.R13; // r4 sp
            ctx.R0 = 31U; // r0
            ctx.R0 = ctx.R0 & ctx.R2; // r0 r2
            ctx.R1 = ctx.R0 << 3; // r1 r0
            // Bit 0 is the first channel's lowest bit; Z set here means it is clear and the byte
            // keeps zeros in its low three bits.
            ctx.R0 = 1U; // r0
            ctx.R0 = ctx.R0 & ctx.R2; // r0 r2
            tmp = ctx.R0; // r0
            ctx.Z = tmp == 0U; // r0
            // The two paths add different fetch costs, so cycle counts follow the branch actually
            // taken.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                ctx.R0 = 7U; // r0
                ctx.R1 = ctx.R1 | ctx.R0; // r1 r0
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1);
            // Only the low 8 bits are stored; the largest value, 248|7 = 255, fits exactly.
            Memory.Write8(ctx.R4, (byte)ctx.R1); // r1 r4
            ctx.R4 = ctx.R13; // r4 sp
            // 248<<2 = 0x3E0 masks bits 5–9, and shifting right by 2 leaves the channel already
            // multiplied by 8: 0x3E0>>2 = 0xF8 = 248.
            ctx.R0 = 248U; // r0
            ctx.R0 = ctx.R0 << 2; // r0 r0
            ctx.R0 = ctx.R0 & ctx.R2; // r0 r2
            ctx.R1 = ctx.R0 >> 2; // r1 r0
            // Bit 5 is the second channel's lowest bit.
            ctx.R0 = 32U; // r0
            ctx.R0 = ctx.R0 & ctx.R2; // r0 r2
            tmp = ctx.R0; // r0
            ctx.Z = tmp == 0U; // r0
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                ctx.R0 = 7U; // r0
                ctx.R1 = ctx.R1 | ctx.R0; // r1 r0
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1);
            Memory.Write8(ctx.R4 + 0x1U, (byte)ctx.R1); // r1 r4
            ctx.R2 = ctx.R13; // r2 sp
            // 248<<7 = 0x7C00 masks bits 10–14; shifting right by 7 again leaves the channel times
            // 8.
            ctx.R0 = 248U; // r0
            ctx.R0 = ctx.R0 << 7; // r0 r0
            ctx.R0 = ctx.R0 & ctx.R3; // r0 r3
            ctx.R1 = ctx.R0 >> 7; // r1 r0
            // 128<<3 = 0x400 is bit 10, the third channel's lowest bit; the AND consumes the copy
            // in R3.
            ctx.R0 = 128U; // r0
            ctx.R0 = ctx.R0 << 3; // r0 r0
            ctx.R3 = ctx.R3 & ctx.R0; // r3 r0
            // Comparing with zero always sets C and clears V; only Z decides the branch.
            tmp = ctx.R3; // r3
            tmp2 = 0U;
            res = tmp - tmp2; // r3
            ctx.Z = res == 0U;
            ctx.C = tmp >= tmp2;
            ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                ctx.R0 = 7U; // r0
                ctx.R1 = ctx.R1 | ctx.R0; // r1 r0
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
            Memory.Write8(ctx.R2 + 0x2U, (byte)ctx.R1); // r1 r2
            ctx.R0 = ctx.R13; // r0 sp
            // Fourth byte is zero; N and Z follow the value 0 as a flag-setting move would leave
            // them.
            tmp = 0U; // r1
            ctx.N = (int)tmp < 0;
            ctx.Z = tmp == 0U;
            ctx.R1 = tmp; // r1
            Memory.Write8(ctx.R0 + 0x3U, (byte)ctx.R1); // r1 r0
            // Reads the four buffer bytes back as one word; this is the method's return value in
            // R0.
            ctx.R0 = Loads.Word(ctx.R13, 3155213328u); // r0 sp
            ctx.R13 = ctx.R13 + 4U; // sp
            tmp = ctx.R13; /* sp */ // r13
            tmp2 = tmp; // r13
            // Restores the caller's R4 after the 4-byte buffer is released.
            ctx.R4 = Memory.Read32(tmp2, 1191724808u); // r4 r13
            ctx.R13 = tmp + 0x4U; // r13
            tmp = ctx.R13; /* sp */ // r13
            tmp2 = tmp; // r13
            // The return address is popped into R1 so the result in R0 is not overwritten.
            ctx.R1 = Memory.Read32(tmp2, 0u); // r1 r13
            ctx.R13 = tmp + 0x4U; // r13
            tmp = ctx.R1; /* r1 */
            // Charges the jump cost, then returns only if the popped address is the entry LR.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) != ret_addr) {
                // An address inside the 96 bytes starting at 0x080027A2 raises JumpError; any
                // other address is handed to IndirectJump, which continues execution there.
                if ((tmp & ~1U) - 0x080027A2U < 96) {
                    throw JumpError(nameof(GbaColorToRGB), 0x08002800U, tmp);
                }

                IndirectJump(ctx, tmp);
            }
        }

        /// <summary>
        /// Expects R0 = destination, R1 = signed factor, R2 = source bytes. Writes dest[i] = src[i]
        /// × factor / 256 for i = 0 to 3, with the division rounding toward zero, so a factor of
        /// 256 copies and 128 halves (200 × 128 = 25600, &gt;&gt; 8 = 100).
        /// </summary>
        public static void ScaleRGBColor(RecompContext ctx) {
            uint tmp;
            uint tmp2;
            uint res;
            uint ret_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

            // Saves R4, R5 and LR in 12 bytes.
            tmp = ctx.R13; // sp
            tmp2 = tmp - 12U; // sp
            Memory.Write32(tmp2, ctx.R4); // sp
            Memory.Write32(tmp2 + 0x4U, ctx.R5); // sp
            Memory.Write32(tmp2 + 0x8U, ctx.R14); // lr
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2, 3);
            ctx.R13 = tmp - 12U; // sp
            // Destination and factor move into R5 and R4 because R0 and R1 are reused as scratch
            // inside the loop; R3 is the byte index starting at 0.
            ctx.R5 = ctx.R0; // r5 r0
            ctx.R4 = ctx.R1; // r4 r1
            ctx.R3 = 0U; // r3
            while (true) {
                // Loop cost and the event check are charged once per iteration.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

                ctx.R1 = ctx.R5 + ctx.R3; // r1 r5 r3
                ctx.R0 = ctx.R2 + ctx.R3; // r0 r2 r3
                // Unsigned source byte, 0–255.
                ctx.R0 = Memory.Read8(ctx.R0, 671098880u); // r0 r0
                // Multiply timing depends on the operand; the product keeps only its low 32 bits.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                tmp = ctx.R4 * ctx.R0; /* r0 */ // r0
                ctx.R0 = tmp; // r0
                // Subtracting zero always leaves V false, so N == V here just means the product is
                // non-negative.
                tmp = ctx.R0; // r0
                tmp2 = 0U;
                res = tmp - tmp2; // r0
                ctx.N = (int)res < 0;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                    ctx.R0 = ctx.R0 + 0xFFU; // r0
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
                ctx.R0 = (uint)((int)ctx.R0 >> 8); // r0 r0
                // Only the low 8 bits are stored, so out-of-range results wrap: 200 × 512 >> 8 =
                // 400 is stored as 144.
                Memory.Write8(ctx.R1, (byte)ctx.R0); // r0 r1
                // The loop breaks only when R3 is signed-greater than 3, so it runs for R3 = 0, 1,
                // 2 and 3: four bytes.
                ctx.R3 = ctx.R3 + 0x1U; // r3
                tmp = ctx.R3; // r3
                tmp2 = 3U;
                res = tmp - tmp2; // r3
                ctx.N = (int)res < 0;
                ctx.Z = res == 0U;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                // Cost of the branch back to the loop head.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            tmp = ctx.R13; /* sp */ // r13
            tmp2 = tmp; // r13
            // Restores the caller's R4 and R5; SequentialSaving credits the second, sequential
            // access.
            ctx.R4 = Memory.Read32(tmp2, 1191200512u); // r4 r13
            ctx.R5 = Memory.Read32(tmp2 + 0x4U, 1191200512u); // r5 r13
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2, 2);
            ctx.R13 = tmp + 0x8U; // r13
            tmp = ctx.R13; /* sp */ // r13
            tmp2 = tmp; // r13
            // The return address is popped into R0, so R0 holds that address rather than the
            // destination pointer afterward.
            ctx.R0 = Memory.Read32(tmp2, 0u); // r0 r13
            ctx.R13 = tmp + 0x4U; // r13
            tmp = ctx.R0; /* r0 */
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) != ret_addr) {
                // Addresses inside the 36 bytes starting at 0x08002806 raise JumpError; other
                // addresses go to IndirectJump.
                if ((tmp & ~1U) - 0x08002806U < 36) {
                    throw JumpError(nameof(ScaleRGBColor), 0x08002828U, tmp);
                }

                IndirectJump(ctx, tmp);
            }
        }

        /// <summary>
        /// Expects R0 = output array of words, R1 = count, R2 and R3 = addresses of the start and
        /// end colors, each read as four bytes and as a word. Writes the start word first and the
        /// end word last, with count−2 words between them. Between-word k takes bytes start + k ×
        /// (end − start) / count, accumulated in single-precision floats. Example: bytes 0 and 200
        /// with count 4 give a step of 50 and outputs 0, 50, 100, 200.
        /// </summary>
        public static void InterpolateRGBColorGradient(RecompContext ctx) {
            uint tmp;
            uint tmp2;
            uint res;
            uint ret_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

            // Pushes R4–R7 and LR (20 bytes).
            tmp = ctx.R13; // sp
            tmp2 = tmp - 20U; // sp
            Memory.Write32(tmp2, ctx.R4); // sp
            Memory.Write32(tmp2 + 0x4U, ctx.R5); // sp
            Memory.Write32(tmp2 + 0x8U, ctx.R6); // sp
            Memory.Write32(tmp2 + 0xCU, ctx.R7); // sp
            Memory.Write32(tmp2 + 0x10U, ctx.R14); // lr
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2, 5);
            ctx.R13 = tmp - 20U; // sp
            // R8–R10 are saved by copying them into R5–R7 and pushing those; the epilogue reverses
            // this through R3–R5.
            ctx.R7 = ctx.R10; // r7 r10
            ctx.R6 = ctx.R9; // r6 r9
            ctx.R5 = ctx.R8; // r5 r8
            tmp = ctx.R13; // sp
            tmp2 = tmp - 12U; // sp
            Memory.Write32(tmp2, ctx.R5); // sp
            Memory.Write32(tmp2 + 0x4U, ctx.R6); // sp
            Memory.Write32(tmp2 + 0x8U, ctx.R7); // sp
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2, 3);
            ctx.R13 = tmp - 12U; // sp
            // 56 bytes of locals: sp+0..15 running channel floats, sp+16..31 per-channel steps,
            // sp+32 count, +36 1/count, +40 count−1, +44 and +52 step-array pointers, +48 end
            // color word.
            ctx.R13 = ctx.R13 - 56U; // sp
            // Output pointer, start and end pointers are kept in R9, R7 and R8 across the helper
            // calls; the count is spilled to sp+32.
            ctx.R9 = ctx.R0; // r9 r0
            Memory.Write32(ctx.R13 + 32U, ctx.R1); // sp r1
            ctx.R7 = ctx.R2; // r7 r2
            ctx.R8 = ctx.R3; // r8 r3
            tmp = ctx.R1; // r1
            tmp2 = 0U;
            res = tmp + tmp2; // r0 r1
            ctx.N = (int)res < 0;
            ctx.Z = res == 0U;
            ctx.C = res < tmp;
            ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
            ctx.R0 = res; // r0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // LR gets the resume address with bit 0 set. If the call leaves the context unwinding
            // and TryResumeAt refuses the even address, the method returns at once and runs
            // nothing further.
            ctx.R14 = 0x08002847U;
            __floatsisf(ctx);
            if (IsUnwinding && !TryResumeAt(0x08002846U)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            tmp = ctx.R0; // r0
            tmp2 = 0U;
            res = tmp + tmp2; // r1 r0
            ctx.N = (int)res < 0;
            ctx.Z = res == 0U;
            ctx.C = res < tmp;
            ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
            ctx.R1 = res; // r1
            // 0x3F800000 is 1.0f, so __divsf3 yields 1.0 / count; a count of 0 divides by zero
            // here.
            ctx.R0 = 0x3F800000U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x0800284FU;
            __divsf3(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800284EU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 1, 0);
            Memory.Write32(ctx.R13 + 36U, ctx.R0); // sp r0
            // R5 is the channel index. sp+16 is stored twice: +44 is read later by the
            // interpolation loop, and +52 is a write pointer advanced per channel. R10 walks the
            // running-value floats from sp.
            ctx.R5 = 0U; // r5
            ctx.R0 = ctx.R13; // r0 sp
            ctx.R0 = ctx.R0 + 16U; // r0
            Memory.Write32(ctx.R13 + 44U, ctx.R0); // sp r0
            Memory.Write32(ctx.R13 + 52U, ctx.R0); // sp r0
            ctx.R10 = ctx.R13; // r10 sp
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

                ctx.R6 = ctx.R7 + ctx.R5; // r6 r7 r5
                ctx.R4 = 0U; // r4
                // The start byte is read sign-extended, so bytes 0x80–0xFF come out negative.
                ctx.R4 = (uint)(sbyte)Memory.Read8(ctx.R6 + ctx.R4, 4037996718u); // r4 r6 r4
                tmp = ctx.R4; // r4
                tmp2 = 0U;
                res = tmp + tmp2; // r0 r4
                ctx.N = (int)res < 0;
                ctx.Z = res == 0U;
                ctx.C = res < tmp;
                ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
                ctx.R0 = res; // r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x08002869U;
                __floatsisf(ctx);
                if (IsUnwinding && !TryResumeAt(0x08002868U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                tmp = ctx.R4; // r4
                tmp2 = 0U;
                res = tmp - tmp2; // r4
                ctx.N = (int)res < 0;
                ctx.Z = res == 0U;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                // Subtracting zero leaves V false; the else path runs only for a negative byte.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // 0x43800000 is 256.0f, so adding it restores the unsigned value: 0xC8 reads
                    // as −56 and becomes 200.0.
                    ctx.R1 = 0x43800000U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    ctx.R14 = 0x08002873U;
                    __addsf3(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08002872U)) { return; }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 1, 1);
                // Stores the running value at R10 and advances R10 by 4; the increments to R1 are
                // not used afterward.
                ctx.R1 = ctx.R10; /* sp */ // r1
                ctx.R1 = ctx.R1 + 4U; // r1
                ctx.R10 = ctx.R1; // r10 r1
                ctx.R1 = ctx.R1 - 4U; // r1
                tmp = ctx.R1; // r1
                Memory.Write32(tmp, ctx.R0); // r0 r1
                ctx.R1 = tmp + 4U; // r1
                // End byte minus start byte, both unsigned, is converted as a signed int: start
                // 200 and end 50 give −150.
                ctx.R1 = ctx.R8; // r1 r8
                ctx.R0 = ctx.R1 + ctx.R5; // r0 r1 r5
                ctx.R0 = Memory.Read8(ctx.R0, 440408640u); // r0 r0
                ctx.R1 = Memory.Read8(ctx.R6, 4037996718u); // r1 r6
                tmp = ctx.R0; // r0
                tmp2 = ctx.R1; // r1
                res = tmp - tmp2; // r0 r0 r1
                ctx.N = (int)res < 0;
                ctx.Z = res == 0U;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                ctx.R0 = res; // r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0800288BU;
                __floatsisf(ctx);
                if (IsUnwinding && !TryResumeAt(0x0800288AU)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // Multiplying by 1/count gives the per-channel step.
                ctx.R1 = Loads.Word(ctx.R13 + 36U, 4241423566u); // r1 sp
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x08002891U;
                __mulsf3(ctx);
                if (IsUnwinding && !TryResumeAt(0x08002890U)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
                // Stores the step through the pointer at sp+52 and writes the advanced pointer
                // back.
                ctx.R1 = Loads.Word(ctx.R13 + 52U, 2433585421u); // r1 sp
                tmp = ctx.R1; // r1
                Memory.Write32(tmp, ctx.R0); // r0 r1
                ctx.R1 = tmp + 4U; // r1
                Memory.Write32(ctx.R13 + 52U, ctx.R1); // sp r1
                // Breaks when R5 exceeds 3, so all four bytes get a running value and a step.
                ctx.R5 = ctx.R5 + 0x1U; // r5
                tmp = ctx.R5; // r5
                tmp2 = 3U;
                res = tmp - tmp2; // r5
                ctx.N = (int)res < 0;
                ctx.Z = res == 0U;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 5, 1, 3);
            // Output word 0 is the start color, copied as a word; R9 then points at word 1.
            ctx.R0 = Loads.Word(ctx.R7, 822358276u); // r0 r7
            ctx.R1 = ctx.R9; // r1 r9
            ctx.R1 = ctx.R1 + 4U; // r1
            ctx.R9 = ctx.R1; // r9 r1
            ctx.R1 = ctx.R1 - 4U; // r1
            tmp = ctx.R1; // r1
            Memory.Write32(tmp, ctx.R0); // r0 r1
            ctx.R1 = tmp + 4U; // r1
            // R5 counts output words, starting at 1.
            ctx.R5 = 1U; // r5
            ctx.R0 = Loads.Word(ctx.R13 + 32U, 2416611338u); // r0 sp
            ctx.R0 = ctx.R0 - 1U; // r0
            Memory.Write32(ctx.R13 + 40U, ctx.R0); // sp r0
            // The end word is cached at sp+48 for the final write, because R8 is reused in the
            // loop.
            ctx.R1 = ctx.R8; // r1 r8
            ctx.R1 = Loads.Word(ctx.R1, 1116029573u); // r1 r1
            Memory.Write32(ctx.R13 + 48U, ctx.R1); // sp r1
            // Signed compare: when 1 ≥ count−1 (count ≤ 2, also 0 or negative), interpolation is
            // skipped and only the start and end words are written.
            tmp = ctx.R5; // r5
            tmp2 = ctx.R0; // r0
            res = tmp - tmp2; // r5 r0
            ctx.N = (int)res < 0;
            ctx.Z = res == 0U;
            ctx.C = tmp >= tmp2;
            ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 0, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

                    // R6 is the channel index. The word counter moves to R10 because R5 becomes
                    // the pointer to the running floats. R8 holds the next output address, and R7
                    // walks the steps.
                    ctx.R6 = 0U; // r6
                    ctx.R5 = ctx.R5 + 1U; // r5
                    ctx.R10 = ctx.R5; // r10 r5
                    ctx.R0 = 4U; // r0
                    ctx.R0 = ctx.R0 + ctx.R9; // r0 r9
                    ctx.R8 = ctx.R0; // r8 r0
                    ctx.R5 = ctx.R13; // r5 sp
                    ctx.R7 = Loads.Word(ctx.R13 + 44U, 428611980u); // r7 sp
                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 1, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

                        // R4 = output word address plus channel offset, kept across the two helper
                        // calls.
                        ctx.R1 = ctx.R9; // r1 r9
                        tmp = ctx.R1; // r1
                        tmp2 = ctx.R6; // r6
                        res = tmp + tmp2; // r4 r1 r6
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0U;
                        ctx.C = res < tmp;
                        ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
                        ctx.R4 = res; // r4
                        ctx.R0 = Loads.Word(ctx.R5, 4037996718u); // r0 r5
                        tmp = ctx.R7; // r7
                        tmp2 = tmp; // r7
                        ctx.R1 = Memory.Read32(tmp2, 4235983995u); // r1 r7
                        ctx.R7 = tmp + 4U; // r7
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        ctx.R14 = 0x080028D7U;
                        // Running value plus step, stored back so each word builds on the previous
                        // one.
                        __addsf3(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080028D6U)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                        tmp = ctx.R5; // r5
                        Memory.Write32(tmp, ctx.R0); // r0 r5
                        ctx.R5 = tmp + 4U; // r5
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        ctx.R14 = 0x080028DDU;
                        // __fixunssfsi converts the float to an unsigned int, and only its low
                        // byte is stored: 50.0 gives 50.
                        __fixunssfsi(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080028DCU)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1);
                        Memory.Write8(ctx.R4, (byte)ctx.R0); // r0 r4
                        // Breaks when R6 exceeds 3, so each interpolated word gets four bytes.
                        ctx.R6 = ctx.R6 + 0x1U; // r6
                        tmp = ctx.R6; // r6
                        tmp2 = 3U;
                        res = tmp - tmp2; // r6
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0U;
                        ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Advances R9 to the next word and restores the counter. The loop stops once
                    // the counter reaches count−1: with count 4, it writes words 1 and 2, then
                    // stops at 3.
                    ctx.R9 = ctx.R8; // r9 r8
                    ctx.R5 = ctx.R10; // r5 r10
                    ctx.R0 = Loads.Word(ctx.R13 + 40U, 3689274341u); // r0 sp
                    tmp = ctx.R5; // r5
                    tmp2 = ctx.R0; // r0
                    res = tmp - tmp2; // r5 r0
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0U;
                    ctx.C = tmp >= tmp2;
                    ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                }
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 3);
            // The end word goes into the slot R9 now points at: word count−1 after interpolation,
            // or word 1 when it was skipped.
            ctx.R1 = Loads.Word(ctx.R13 + 48U, 1610702849u); // r1 sp
            ctx.R0 = ctx.R9; // r0 r9
            Memory.Write32(ctx.R0, ctx.R1); // r1 r0
            ctx.R13 = ctx.R13 + 56U; // sp
            tmp = ctx.R13; /* sp */ // r13
            tmp2 = tmp; // r13
            // Pops the three saved words into R3–R5 and moves them back to R8–R10.
            ctx.R3 = Memory.Read32(tmp2, 1184974497u); // r3 r13
            ctx.R4 = Memory.Read32(tmp2 + 0x4U, 1184974497u); // r4 r13
            ctx.R5 = Memory.Read32(tmp2 + 0x8U, 1184974497u); // r5 r13
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2, 3);
            ctx.R13 = tmp + 0xCU; // r13
            ctx.R8 = ctx.R3; // r8 r3
            ctx.R9 = ctx.R4; // r9 r4
            ctx.R10 = ctx.R5; // r10 r5
            tmp = ctx.R13; /* sp */ // r13
            tmp2 = tmp; // r13
            // Restores the caller's R4–R7.
            ctx.R4 = Memory.Read32(tmp2, 1191200512u); // r4 r13
            ctx.R5 = Memory.Read32(tmp2 + 0x4U, 1191200512u); // r5 r13
            ctx.R6 = Memory.Read32(tmp2 + 0x8U, 1191200512u); // r6 r13
            ctx.R7 = Memory.Read32(tmp2 + 0xCU, 1191200512u); // r7 r13
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2, 4);
            ctx.R13 = tmp + 0x10U; // r13
            tmp = ctx.R13; /* sp */ // r13
            tmp2 = tmp; // r13
            ctx.R0 = Memory.Read32(tmp2, 0u); // r0 r13
            ctx.R13 = tmp + 0x4U; // r13
            tmp = ctx.R0; /* r0 */
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) != ret_addr) {
                // Addresses inside the 222 bytes starting at 0x0800282E raise JumpError; others go
                // to IndirectJump.
                if ((tmp & ~1U) - 0x0800282EU < 222) {
                    throw JumpError(nameof(InterpolateRGBColorGradient), 0x08002902U, tmp);
                }

                IndirectJump(ctx, tmp);
            }
        }

        /// <summary>
        /// Clamps the signed words at R0 and R0+4 into [−R1, R1]: a value above R1 becomes R1, one
        /// below −R1 becomes −R1, and others are left unwritten. With R1 = 10: 15 → 10, −12 → −10,
        /// 3 unchanged. With a negative R1 the bounds cross: for R1 = −5, 0 is above −5 and becomes
        /// −5.
        /// </summary>
        public static void ClampPixelPos(RecompContext ctx) {
            uint tmp;
            uint tmp2;
            uint res;
            uint ret_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

            tmp = ctx.R13; // sp
            // Only LR is pushed; R2 and R3 are scratch registers.
            Memory.Write32(tmp - 4U, ctx.R14);
            ctx.R13 = tmp - 4U; // sp
            ctx.R3 = Loads.Word(ctx.R0, 3707886849u); // r3 r0
            tmp = ctx.R3; // r3
            tmp2 = ctx.R1; // r1
            res = tmp - tmp2; // r3
            ctx.N = (int)res < 0;
            ctx.Z = res == 0U;
            ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            // Signed "less or equal" from Z, N and V: values not above R1 go on to the lower-bound
            // test.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The negated limit goes into R2, so R1 stays intact for the second word.
                ctx.R2 = 0U - ctx.R1; // r2
                tmp = ctx.R3; // r3
                tmp2 = ctx.R2; // r2
                res = tmp - tmp2; // r3 r2
                ctx.N = (int)res < 0;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                // −R1 is written only when the value is signed-below it.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R0, ctx.R2); // r2 r0
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Memory.Write32(ctx.R0, ctx.R1); // r1 r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Second word, at R0+4.
            ctx.R2 = Loads.Word(ctx.R0 + 4U, 3691174914u); // r2 r0 4
            tmp = ctx.R2; // r2
            tmp2 = ctx.R1; // r1
            res = tmp - tmp2; // r2
            ctx.N = (int)res < 0;
            ctx.Z = res == 0U;
            ctx.C = tmp >= tmp2;
            ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            // Signed "greater than": the value is above R1 and is replaced by R1.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R0 + 0x4U, ctx.R1); // r1 r0
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // On this path R1 itself is negated, so the method returns with R1 = −limit.
                ctx.R1 = 0U - ctx.R1; // r1
                tmp = ctx.R2; // r2
                tmp2 = ctx.R1; // r1
                res = tmp - tmp2; // r2 r1
                ctx.N = (int)res < 0;
                ctx.Z = res == 0U;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                // −R1 is written only when the second word is below it.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R0 + 0x4U, ctx.R1); // r1 r0
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            tmp = ctx.R13; /* sp */ // r13
            tmp2 = tmp; // r13
            ctx.R0 = Memory.Read32(tmp2, 0u); // r0 r13
            ctx.R13 = tmp + 0x4U; // r13
            tmp = ctx.R0; /* r0 */
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) != ret_addr) {
                // Addresses inside the 36 bytes starting at 0x0800290E raise JumpError; others go
                // to IndirectJump.
                if ((tmp & ~1U) - 0x0800290EU < 36) {
                    throw JumpError(nameof(ClampPixelPos), 0x08002930U, tmp);
                }

                IndirectJump(ctx, tmp);
            }
        }
    }
}
