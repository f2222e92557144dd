/*
 * Four guest routines run here as C# over the emulated registers in RecompContext: two routines
 * with the same two-argument compare, one that turns a signed 32-bit integer into a four-word
 * stack record for __pack_f, and one that reads such a record back out of __unpack_f into a signed
 * integer. Each pushes its return address onto the emulated stack and builds a frame there. It
 * then passes stack addresses in R0 and R1 to the unpack, pack or __fpcmp_parts_f helpers and
 * leaves its result in R0. Every block adds guest cycles to Scheduler.Cycles and calls
 * HandleEvents once that count reaches Scheduler.NextEvent. After each nested call, a set
 * IsUnwinding flag makes the routine either resume at that call's guest address or return at once.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Shifter;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Compares two 32-bit arguments in R0 and R1 by unpacking each into a 16-byte stack
        /// record. It returns 1 in R0 when either record's first word is 0 or 1. Otherwise R0 holds
        /// whatever __fpcmp_parts_f returns for the two records.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void __ltsf2(RecompContext ctx)
        {
            // Caller's return address with bit 0 cleared, kept so the exit path can tell a plain
            // return from a jump elsewhere.
            uint DMG_THUMB_RETURN_FUNC_134944426 = (ctx.R14 & (~1u));
            // Entry fetch cost is charged before any work, so pending scheduler events run before
            // the routine touches guest memory.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Pushes R4 and R14 (push {r4, lr}): R4 goes to R13-8 and the return address to R13-4,
            // and the exit path pops them from the same slots.
            uint R13_1 = ctx.R13;
            uint R13_2 = (ctx.R13 - 8);
            Write32(R13_2 + 0, ctx.R4);
            Write32(R13_2 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(R13_2, 2);
            ctx.R13 = R13_1 - 8;
            // The 40-byte frame holds the first record at offsets 0..15, the second at 16..31, and
            // the two incoming arguments at 32 and 36.
            ctx.R13 -= 40;
            Write32(ctx.R13 + 32, ctx.R0);
            Write32(ctx.R13 + 36, ctx.R1);
            // First unpack reads the argument stored at sp+32 and fills the record at sp.
            ctx.R0 = ctx.R13 + 32;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address of the call, with its low bit set as for Thumb code; the resume point
            // passed to TryResumeAt is the same address with that bit clear.
            ctx.R14 = 134944426 + 15;
            __unpack_f(ctx);
            // When unwinding and this call site is not the resume target, the routine leaves at
            // once and does no further guest work.
            if (IsUnwinding && !TryResumeAt(134944426 + 14)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Second unpack reads the argument at sp+36 into the record at sp+16. R4 keeps sp+16
            // so the record can be passed again after the call.
            ctx.R0 = ctx.R13 + 36;
            ctx.R4 = ctx.R13 + 16;
        /* add r1, r4, #0 */
        {
            // A flag-setting move of R4 into R1; with a zero addend C and V always come out false.
            uint _a = ctx.R4;
            uint _b = 0u;
            uint _r = _a + _b;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.C = (_r < _a);
            ctx.V = (int)(((_a ^ _r) & (_b ^ _r)) & 0x80000000) != 0;
            ctx.R1 = _r;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944426 + 25;
            __unpack_f(ctx);
            if (IsUnwinding && !TryResumeAt(134944426 + 24)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0;
            // First word of the first record, the only field this routine tests itself.
            ctx.R0 = Word(ctx.R13, 3623933952U);
        /* cmp r0, #1 */
        {
            // Only Z and C are set, which is enough for the unsigned test below.
            uint _a = ctx.R0;
            uint _b = 1u;
            uint _r = _a - _b;
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
        }
            // C && !Z means R0 > 1 unsigned. For R0 = 0 or 1 the else branch sets R1 = 1, and for
            // R0 = 5 R1 stays 0.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* cmp r1, #0 */
        {
            uint _a = ctx.R1;
            uint _b = 0u;
            uint _r = _a - _b;
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
            ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
        }
            // A nonzero R1 (first word ≤ 1) skips the second test and falls through to the block
            // that returns 1.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                // The same ≤ 1 test, now applied to the first word of the second record at sp+16.
                ctx.R0 = Word(ctx.R13 + 16, 3623933952U);
            /* cmp r0, #1 */
            {
                uint _a = ctx.R0;
                uint _b = 1u;
                uint _r = _a - _b;
                ctx.Z = (_r == 0);
                ctx.C = (_a >= _b);
            }
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* cmp r1, #0 */
            {
                uint _a = ctx.R1;
                uint _b = 0u;
                uint _r = _a - _b;
                ctx.Z = (_r == 0);
                ctx.C = (_a >= _b);
                ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
            }
                // Only when both first words are above 1 does control reach the full comparison.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_134944459;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* mov r0, #1 */
        {
            // Result 1 when either record's first word is 0 or 1; __fpcmp_parts_f is not called in
            // that case.
            uint _r = 1u;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.R0 = _r;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_134944491;
        L_134944459:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Passes the first record (sp) and the second (R4). This depends on R4 still holding
            // sp+16 after both __unpack_f calls. The callee's R0 becomes this routine's result
            // unchanged.
            ctx.R0 = ctx.R13;
        /* add r1, r4, #0 */
        {
            uint _a = ctx.R4;
            uint _b = 0u;
            uint _r = _a + _b;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.C = (_r < _a);
            ctx.V = (int)(((_a ^ _r) & (_b ^ _r)) & 0x80000000) != 0;
            ctx.R1 = _r;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944426 + 65;
            __fpcmp_parts_f(ctx);
            if (IsUnwinding && !TryResumeAt(134944426 + 64)) return;
        L_134944491:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Drops the 40-byte frame, then pops R4 and the saved return address from the 8 bytes
            // pushed at entry.
            ctx.R13 = ctx.R13 + 40;
            uint R13_3 = ctx.R13;
            uint R13_4 = (R13_3);
            ctx.R4 = Read32(R13_4, 3037771024U);
            uint new_lr_1 = Read32(R13_4 + 4, 3037771024U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(R13_4, 2);
            ctx.R13 = R13_3 + 8;
            Scheduler.Cycles += CPUTiming.JumpCycles(new_lr_1, true);
            // A popped address equal to the one captured at entry is an ordinary return to the
            // calling C# method.
            if ((new_lr_1 & ~1U) != DMG_THUMB_RETURN_FUNC_134944426)
            {
                // A target inside this routine's own 68 bytes of guest code cannot be reached from
                // here, so it raises JumpError.
                if ((new_lr_1 & ~1U) >= 134944426 && (new_lr_1 & ~1U) < 134944426 + 68)
                {
                    throw JumpError("__ltsf2", 134944426 + 66, new_lr_1);
                }
                // Any other target is dispatched through IndirectJump, and this method then
                // returns.
                IndirectJump(ctx, new_lr_1);
                return;
            }
            return;
        }
        /// <summary>
        /// Follows exactly the same steps as __ltsf2 at its own guest address: two unpacks into
        /// stack records, a result of 1 when either first word is 0 or 1, and otherwise the result
        /// of __fpcmp_parts_f.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void __lesf2(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared, checked against the popped one at exit.
            uint DMG_THUMB_RETURN_FUNC_134944498 = (ctx.R14 & (~1u));
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            uint R13_5 = ctx.R13;
            uint R13_6 = (ctx.R13 - 8);
            Write32(R13_6 + 0, ctx.R4);
            Write32(R13_6 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(R13_6, 2);
            ctx.R13 = R13_5 - 8;
            // Same 40-byte layout: records at sp and sp+16, arguments at sp+32 and sp+36.
            ctx.R13 -= 40;
            Write32(ctx.R13 + 32, ctx.R0);
            Write32(ctx.R13 + 36, ctx.R1);
            ctx.R0 = ctx.R13 + 32;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944498 + 15;
            __unpack_f(ctx);
            if (IsUnwinding && !TryResumeAt(134944498 + 14)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 36;
            // R4 carries the second record's address across the call for the later __fpcmp_parts_f
            // call.
            ctx.R4 = ctx.R13 + 16;
        /* add r1, r4, #0 */
        {
            uint _a = ctx.R4;
            uint _b = 0u;
            uint _r = _a + _b;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.C = (_r < _a);
            ctx.V = (int)(((_a ^ _r) & (_b ^ _r)) & 0x80000000) != 0;
            ctx.R1 = _r;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944498 + 25;
            __unpack_f(ctx);
            if (IsUnwinding && !TryResumeAt(134944498 + 24)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0;
            ctx.R0 = Word(ctx.R13, 3623933952U);
        /* cmp r0, #1 */
        {
            uint _a = ctx.R0;
            uint _b = 1u;
            uint _r = _a - _b;
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
        }
            // R1 becomes 1 only when the first record's first word is 0 or 1 (unsigned compare
            // against 1).
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* cmp r1, #0 */
        {
            uint _a = ctx.R1;
            uint _b = 0u;
            uint _r = _a - _b;
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
            ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
        }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                // Second record's first word, tested the same way.
                ctx.R0 = Word(ctx.R13 + 16, 3623933952U);
            /* cmp r0, #1 */
            {
                uint _a = ctx.R0;
                uint _b = 1u;
                uint _r = _a - _b;
                ctx.Z = (_r == 0);
                ctx.C = (_a >= _b);
            }
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* cmp r1, #0 */
            {
                uint _a = ctx.R1;
                uint _b = 0u;
                uint _r = _a - _b;
                ctx.Z = (_r == 0);
                ctx.C = (_a >= _b);
                ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
            }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_134944531;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* mov r0, #1 */
        {
            // Result 1 is returned without calling __fpcmp_parts_f.
            uint _r = 1u;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.R0 = _r;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_134944563;
        L_134944531:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
        /* add r1, r4, #0 */
        {
            uint _a = ctx.R4;
            uint _b = 0u;
            uint _r = _a + _b;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.C = (_r < _a);
            ctx.V = (int)(((_a ^ _r) & (_b ^ _r)) & 0x80000000) != 0;
            ctx.R1 = _r;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944498 + 65;
            // R0 from __fpcmp_parts_f is left as the return value.
            __fpcmp_parts_f(ctx);
            if (IsUnwinding && !TryResumeAt(134944498 + 64)) return;
        L_134944563:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R13 = ctx.R13 + 40;
            uint R13_7 = ctx.R13;
            uint R13_8 = (R13_7);
            ctx.R4 = Read32(R13_8, 3036722432U);
            uint new_lr_2 = Read32(R13_8 + 4, 3036722432U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(R13_8, 2);
            ctx.R13 = R13_7 + 8;
            Scheduler.Cycles += CPUTiming.JumpCycles(new_lr_2, true);
            // Same exit rule: return normally, throw for a target inside this routine, or jump
            // indirectly elsewhere.
            if ((new_lr_2 & ~1U) != DMG_THUMB_RETURN_FUNC_134944498)
            {
                if ((new_lr_2 & ~1U) >= 134944498 && (new_lr_2 & ~1U) < 134944498 + 68)
                {
                    throw JumpError("__lesf2", 134944498 + 66, new_lr_2);
                }
                IndirectJump(ctx, new_lr_2);
                return;
            }
            return;
        }
        /// <summary>
        /// Builds a four-word record at sp from the signed integer in R0 and calls __pack_f on it,
        /// returning that call's R0. Word 0 is 3 (or 2 for zero), word 1 is the sign bit, word 2 is
        /// a count starting at 30, and word 3 is the magnitude shifted left until it exceeds
        /// 0x3FFFFFFF. Input 0x80000000 bypasses __pack_f and returns a fixed constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void __floatsisf(RecompContext ctx)
        {
            uint DMG_THUMB_RETURN_FUNC_134944570 = (ctx.R14 & (~1u));
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            uint R13_9 = ctx.R13;
            uint R13_10 = (ctx.R13 - 4);
            // Only R14 is pushed, so the exit pops one word and R4 is not used here.
            Write32(R13_10 + 0, ctx.R14);
            ctx.R13 = R13_9 - 4;
            // 16-byte frame holding the four record words at offsets 0, 4, 8 and 12.
            ctx.R13 -= 16;
            ctx.R1 = ctx.R0;
            ctx.R0 = 3;
            // Word 0 starts as 3 and is overwritten with 2 only for a zero input.
            Write32(ctx.R13, ctx.R0);
        /* lsr r2, r1, #31 */
        {
            // Word 1 is the input's top bit: 1 for negative inputs, 0 otherwise.
            ctx.R2 = ctx.R1 >> 31;
        }
            Write32(ctx.R13 + 4, ctx.R2);
        /* cmp r1, #0 */
        {
            uint _a = ctx.R1;
            uint _b = 0u;
            uint _r = _a - _b;
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
            ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
        }
            // Zero input stores 2 in word 0 and goes straight to __pack_f, leaving words 2 and 3
            // unwritten.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            /* mov r0, #2 */
            {
                uint _r = 2u;
                ctx.N = ((int)_r < 0);
                ctx.Z = (_r == 0);
                ctx.R0 = _r;
            }
                Write32(ctx.R13, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80388b1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            ctx.R0 = 30;
            // Word 2 starts at 30 and drops by one for each left shift in the loop below.
            Write32(ctx.R13 + 8, ctx.R0);
        /* cmp r2, #0 */
        {
            ctx.Z = (ctx.R2 == 0);
        }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Builds 0x80000000, the one negative value whose negation gives the same value
                // back.
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 24;
            /* cmp r1, r0 */
            {
                uint _a = ctx.R1;
                uint _b = ctx.R0;
                uint _r = _a - _b;
                ctx.N = ((int)_r < 0);
                ctx.Z = (_r == 0);
                ctx.C = (_a >= _b);
                ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
            }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // For input 0x80000000 this constant is the result, and control jumps past
                    // __pack_f to the exit.
                    ctx.R0 = 3472883712;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8038f35;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // Other negative inputs store their magnitude: for -5, R0 = 0 - 0xFFFFFFFB = 5.
                ctx.R0 = 0 - ctx.R1;
                Write32(ctx.R13 + 12, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8038e53;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // Non-negative inputs store their value unchanged as the magnitude.
            Write32(ctx.R13 + 12, ctx.R1);
        L_8038e53:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R2 = Word(ctx.R13 + 12, 1117405850U);
        /* ldr r3, =0x3FFFFFFF */
        {
            ctx.R3 = 0x3FFFFFFF;
        }
        /* cmp r2, r3 */
        {
            uint _a = ctx.R2;
            uint _b = ctx.R3;
            uint _r = _a - _b;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
            ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
        }
            // Magnitudes already above 0x3FFFFFFF (unsigned) skip the loop and keep word 2 at 30.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                // Loads the count 30 from word 2 into R1 before shifting.
                ctx.R1 = Word(ctx.R13 + 8, 956381441U);
                // Terminates because the magnitude is nonzero here: each pass doubles it until it
                // exceeds 0x3FFFFFFF. For 5 it runs 28 times, leaving 0x50000000 and a count of 2.
                // For 1 it runs 30 times, leaving 0x40000000 and a count of 0.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Events are serviced on every pass, since the loop can run up to 30 times.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                /* lsl r0, r2, #1 */
                {
                    ctx.R0 = ctx.R2 << 1;
                }
                /* sub r1, #1 */
                {
                    ctx.R1 -= 1;
                }
                    ctx.R2 = ctx.R0;
                /* cmp r0, r3 */
                {
                    uint _a = ctx.R0;
                    uint _b = ctx.R3;
                    uint _r = _a - _b;
                    ctx.N = ((int)_r < 0);
                    ctx.Z = (_r == 0);
                    ctx.C = (_a >= _b);
                    ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
                }
                    if (ctx.C && !ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                // Writes the final count and shifted magnitude back into words 2 and 3.
                Write32(ctx.R13 + 8, ctx.R1);
                Write32(ctx.R13 + 12, ctx.R0);
            }
        L_80388b1:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // __pack_f receives the record's address in R0; its R0 is returned unchanged.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944570 + 85;
            __pack_f(ctx);
            if (IsUnwinding && !TryResumeAt(134944570 + 84)) return;
        L_8038f35:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Releases the 16-byte frame and pops the return address pushed at entry.
            ctx.R13 = ctx.R13 + 16;
            uint R13_11 = ctx.R13;
            uint R13_12 = (R13_11);
            uint new_lr_3 = Read32(R13_12, uint.MaxValue);
            ctx.R13 = R13_11 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(new_lr_3, true);
            // Exit rule is the same as in the comparisons, with this routine's 94-byte range
            // checked for JumpError.
            if ((new_lr_3 & ~1U) != DMG_THUMB_RETURN_FUNC_134944570)
            {
                if ((new_lr_3 & ~1U) >= 134944570 && (new_lr_3 & ~1U) < 134944570 + 94)
                {
                    throw JumpError("__floatsisf", 134944570 + 86, new_lr_3);
                }
                IndirectJump(ctx, new_lr_3);
                return;
            }
            return;
        }
        /// <summary>
        /// Unpacks the 32-bit argument into a four-word record at sp (offsets 0, 4, 8, 12, the same
        /// ones __floatsisf fills) and turns it into a signed integer. First word 2, 0 or 1, or a
        /// negative word 2, gives 0. First word 4, or word 2 above 30, gives 0x7FFFFFFF, or
        /// 0x80000000 when word 1 is nonzero. Otherwise the result is word 3 shifted right by 30
        /// minus word 2, negated when word 1 is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void __fixsfsi(RecompContext ctx)
        {
            uint DMG_THUMB_RETURN_FUNC_134944666 = (ctx.R14 & (~1u));
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            uint R13_13 = ctx.R13;
            uint R13_14 = (ctx.R13 - 4);
            Write32(R13_14 + 0, ctx.R14);
            ctx.R13 = R13_13 - 4;
            // 20-byte frame: the record at offsets 0..15 and the argument at 16.
            ctx.R13 -= 20;
            Write32(ctx.R13 + 16, ctx.R0);
            ctx.R0 = ctx.R13 + 16;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944666 + 13;
            __unpack_f(ctx);
            if (IsUnwinding && !TryResumeAt(134944666 + 12)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0;
            // First word of the record selects which of the cases below applies.
            ctx.R0 = Word(ctx.R13, 3506491648U);
        /* cmp r0, #2 */
        {
            uint _r = ctx.R0 - 2u;
            ctx.Z = (_r == 0);
        }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* cmp r1, #0 */
        {
            uint _a = ctx.R1;
            uint _b = 0u;
            uint _r = _a - _b;
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
            ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
        }
            // First word 2 leads straight to the zero result.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80389af;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = 0;
        /* cmp r0, #1 */
        {
            uint _a = ctx.R0;
            uint _b = 1u;
            uint _r = _a - _b;
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
        }
            // First words 0 and 1 also lead to the zero result (unsigned ≤ 1 test).
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* cmp r1, #0 */
        {
            uint _a = ctx.R1;
            uint _b = 0u;
            uint _r = _a - _b;
            ctx.Z = (_r == 0);
            ctx.C = (_a >= _b);
            ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
        }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80389af;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = 0;
        /* cmp r0, #4 */
        {
            uint _r = ctx.R0 - 4u;
            ctx.Z = (_r == 0);
        }
            // First word 4 sets R1 and falls into the saturating block; any other value goes to
            // the shift path.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* cmp r1, #0 */
        {
            ctx.Z = (ctx.R1 == 0);
        }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8038955;
            }
        L_80388fd:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            ctx.R0 = Word(ctx.R13 + 4, 671098880U);
        /* ldr r1, =0x7FFFFFFF */
        {
            ctx.R1 = 0x7FFFFFFF;
        }
        /* cmp r0, #0 */
        {
            ctx.Z = (ctx.R0 == 0);
        }
            // Word 1 zero yields 0x7FFFFFFF, and nonzero adds one to give 0x80000000.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8038949;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* add r1, #1 */
        {
            ctx.R1 += 1;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8038949;
        L_8038955:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Word 2 of the record is the count used for the shift amount.
            ctx.R1 = Word(ctx.R13 + 8, 3657554433U);
        /* cmp r1, #0 */
        {
            uint _a = ctx.R1;
            uint _b = 0u;
            uint _r = _a - _b;
            ctx.N = ((int)_r < 0);
            ctx.C = (_a >= _b);
            ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
        }
            // N == V after comparing with 0 means the count is non-negative (signed). A negative
            // count falls through to the zero result.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_803897a;
            }
        L_80389af:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* mov r0, #0 */
        {
            uint _r = 0u;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.R0 = _r;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80389d5;
        L_803897a:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        /* cmp r1, #30 */
        {
            uint _a = ctx.R1;
            uint _b = 30u;
            uint _r = _a - _b;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.V = (int)(((_a ^ _b) & (_a ^ _r)) & 0x80000000) != 0;
        }
            // Count above 30 (signed) goes to the saturating block, so the shift below is always
            // between 0 and 30.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80388fd;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 1, 2, 1);
            // Shift amount is 30 - count. With count 3 and word 3 = 0x60000000 the shift is 27,
            // giving 12. With count 0 and word 3 = 0x40000000 the shift is 30, giving 1.
            ctx.R0 = 30;
        /* sub r0, r0, r1 */
        {
            uint _a = ctx.R0;
            uint _b = ctx.R1;
            uint _r = _a - _b;
            ctx.C = (_a >= _b);
            ctx.R0 = (_r);
        }
            ctx.R1 = Word(ctx.R13 + 12, 2550241281U);
            ctx.R1 = LSR(ctx.R1, ctx.R0 & 255);
            // Word 1 decides the sign: when it is nonzero, 12 becomes 0xFFFFFFF4.
            ctx.R0 = Word(ctx.R13 + 4, 3489714176U);
        /* cmp r0, #0 */
        {
            ctx.Z = (ctx.R0 == 0);
        }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            /* neg r1, r1 */
            {
                ctx.R1 = 0u - ctx.R1;
            }
            }
        L_8038949:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        /* add r0, r1, #0 */
        {
            // Every non-zero path ends here, copying R1 into the returned R0.
            uint _a = ctx.R1;
            uint _b = 0u;
            uint _r = _a + _b;
            ctx.N = ((int)_r < 0);
            ctx.Z = (_r == 0);
            ctx.C = (_r < _a);
            ctx.V = (int)(((_a ^ _r) & (_b ^ _r)) & 0x80000000) != 0;
            ctx.R0 = _r;
        }
        L_80389d5:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Releases the 20-byte frame and pops the single saved return address.
            ctx.R13 = ctx.R13 + 20;
            uint R13_15 = ctx.R13;
            uint R13_16 = (R13_15);
            uint new_lr_4 = Read32(R13_16, 2961551493U);
            ctx.R13 = R13_15 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(new_lr_4, true);
            // Same exit rule, with this routine's 102-byte range checked for JumpError.
            if ((new_lr_4 & ~1U) != DMG_THUMB_RETURN_FUNC_134944666)
            {
                if ((new_lr_4 & ~1U) >= 134944666 && (new_lr_4 & ~1U) < 134944666 + 102)
                {
                    throw JumpError("__fixsfsi", 134944666 + 100, new_lr_4);
                }
                IndirectJump(ctx, new_lr_4);
                return;
            }
            return;
        }
    }
}
