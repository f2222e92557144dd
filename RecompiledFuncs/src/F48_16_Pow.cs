/*
 * Computes two operations on 8-byte fixed-point values stored as a high word at offset 0 and a low
 * word at offset 4, with 0x10000 in the low word used as one: an integer power by repeated
 * squaring, and a hypotenuse by an iterative refinement. Each takes an output pointer in R0 and
 * its inputs in R1 and R2, copies the input values into its own stack frame, and writes the 8-byte
 * result through the saved output pointer only at the end. All arithmetic goes through the F48_16
 * and FP48_16 helpers, which receive their operands in the shared RecompContext registers. Timing
 * accumulates in the shared Cycles counter, and pending events run through Recomp.HandleEvents at
 * entry and at loop heads. After every helper call, the function returns at once if Recomp is
 * unwinding and cannot resume at that call site.
 */
namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Raises the value at R1 to the signed integer power in R2 and stores it at R0. The base
        /// copy at sp+0 is squared every round, and it is multiplied into the accumulator at sp+8
        /// whenever the low bit of the remaining exponent is set. Example with R2 = 5 (binary 101):
        /// round 1 makes acc = x and base = x^2; round 2 only squares the base to x^4; round 3
        /// makes acc = x*x^4 = x^5, and the shift then leaves 0, which ends the loop.
        /// </summary>
        public static void F48_16_Pow(RecompContext ctx) {
            // Entry link register with the Thumb bit cleared. At the end it is compared with the
            // popped return address to choose between a plain C# return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 3, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            uint __base = __sp - 20;
            // Pushes R4-R7 and the link register as one 20-byte block; SequentialSaving is
            // subtracted afterwards to account for this five-word burst.
            Write32(__base + 0, ctx.R4);
            Write32(__base + 4, ctx.R5);
            Write32(__base + 8, ctx.R6);
            Write32(__base + 12, ctx.R7);
            Write32(__base + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(__base, 5);
            ctx.R13 = __sp - 20;
            // R8 is about to hold the output pointer, so its old value is pushed through R7 and
            // popped back just before returning.
            ctx.R7 = ctx.R8;
            uint __sp_2 = ctx.R13;
            Write32(__sp_2 - 4, ctx.R7);
            ctx.R13 = __sp_2 - 4;
            // The 24-byte frame holds the base copy at sp+0, the accumulator at sp+8 and the unit
            // dividend for the reciprocal at sp+16.
            ctx.R13 = ctx.R13 - 24;
            // R8 keeps the output pointer and R6 the signed exponent across the helper calls,
            // because R0-R2 are overwritten with each call's operands.
            ctx.R8 = ctx.R0;
            ctx.R6 = ctx.R2;
            // Copies the 8-byte base into the frame, so it can be squared in place without
            // touching the caller's value.
            ctx.R0 = Word(ctx.R1 + 0, 0x68486848);
            Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = Word(ctx.R1 + 4, 0x1C341C34);
            Write32(ctx.R13 + 4, ctx.R0);
            ctx.R4 = ctx.R6;
            {
                // Flags of R6 - 0. N equal to V means R6 >= 0 as a signed value, so R4 keeps R6;
                // otherwise R4 becomes -R6. Either way R4 is the exponent magnitude that drives
                // the loop.
                uint __a = ctx.R6, __b = 0;
                uint __result = __a - __b;
                ctx.N = (int)__result < 0;
                ctx.V = (int)((__a ^ __b) & (__a ^ __result)) < 0;
            }
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0u - ctx.R6;
            }
            Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // The accumulator starts with high word 0 and low word 128 << 9 = 0x10000, the unit
            // value. The carry handling in FP48_16_Hypot shows that offset 4 is the low word.
            ctx.R0 = 0;
            Write32(ctx.R13 + 8, ctx.R0);
            ctx.R1 = 128;
            ctx.R1 = ctx.R1 << 9;
            ctx.R0 = ctx.R13 + 8;
            Write32(ctx.R0 + 4, ctx.R1);
            // R7 keeps the accumulator's address for the rest of the function, including the
            // reciprocal and the final copy.
            ctx.R7 = ctx.R0;
            // A zero exponent skips the loop, so the result is the unit value whatever the base.
            ctx.Z = ctx.R4 == 0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 also addresses the accumulator, so that it can be passed as both the
                // destination and the first factor of the multiply.
                ctx.R5 = ctx.R7;
                while (true) {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 1;
                    // Tests the lowest remaining exponent bit; when that bit is clear, the round
                    // only squares the base.
                    ctx.R0 = ctx.R0 & ctx.R4;
                    {
                        uint __a = ctx.R0, __b = 0;
                        uint __result = __a - __b;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (int)((__a ^ __b) & (__a ^ __result)) < 0;
                    }
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // acc = acc * base: R0 and R1 point at the accumulator and R2 at the base
                        // copy. R14 is set to the call site plus one, Thumb style, and that same
                        // site is the one the unwinding check tries to resume at.
                        ctx.R0 = ctx.R5;
                        {
                            uint __a = ctx.R5, __b = 0;
                            uint __result = __a + __b;
                            ctx.N = (int)__result < 0;
                            ctx.Z = __result == 0;
                            ctx.C = __result < __a;
                            ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                            ctx.R1 = __result;
                        }
                        ctx.R2 = ctx.R13;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800A753;
                        Funcs.F48_16_SMul(ctx);
                        // If an unwind is in progress and cannot resume here, the function is
                        // abandoned immediately, without restoring registers or writing a result.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A752)) return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The base is squared on every round, including the last one, whose square is
                    // never used.
                    ctx.R0 = ctx.R13;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800A759;
                    Funcs.F48_16_Square(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A758)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The arithmetic shift drops the consumed bit. The loop ends once no bits
                    // remain, so it runs once per significant bit of the exponent magnitude.
                    ctx.R4 = (uint)((int)ctx.R4 >> 1);
                    ctx.Z = ctx.R4 == 0;
                    if (ctx.Z) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Repeats the signed test on the original exponent; only a negative exponent takes
                // the reciprocal branch. For R2 = -3, the loop first builds x^3 and the division
                // below turns it into 1/x^3.
                uint __a = ctx.R6, __b = 0;
                uint __result = __a - __b;
                ctx.N = (int)__result < 0;
                ctx.Z = __result == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __result)) < 0;
            }
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                // Builds the unit value at sp+16 as R1, while R0 and R2 both point at the
                // accumulator, so the division's result replaces the accumulator.
                ctx.R0 = 0;
                Write32(ctx.R13 + 16, ctx.R0);
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 9;
                ctx.R1 = ctx.R13 + 16;
                Write32(ctx.R1 + 4, ctx.R0);
                ctx.R0 = ctx.R7;
                {
                    uint __a = ctx.R7, __b = 0;
                    uint __result = __a + __b;
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0;
                    ctx.C = __result < __a;
                    ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                    ctx.R2 = __result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800A777;
                Funcs.F48_16_SDiv(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A776)) return;
            }
            Cycles += 5 + CPUTiming.ROMFetch(0, 1, 4, 3, 3);
            // Copies the accumulator's two words to the output pointer kept in R8; this is the
            // only write to the caller's result.
            ctx.R0 = Word(ctx.R13 + 8, 0x60086008);
            ctx.R1 = ctx.R8;
            Write32(ctx.R1 + 0, ctx.R0);
            ctx.R0 = Word(ctx.R7 + 4, 0xB006B006);
            Write32(ctx.R1 + 4, ctx.R0);
            // Releases the frame and pops in reverse push order: the saved R8 comes back through
            // R3, then R4-R7, and then the pushed link register lands in R0 as the return target.
            ctx.R13 = ctx.R13 + 24;
            uint __old_sp = ctx.R13;
            ctx.R3 = Read32(__old_sp + 0, 0xBCF0BCF0);
            ctx.R13 = __old_sp + 4;
            ctx.R8 = ctx.R3;
            uint __spLoads_sp = ctx.R13;
            ctx.R4 = Read32(__spLoads_sp + 0, 0x47004700);
            ctx.R5 = Read32(__spLoads_sp + 4, 0x47004700);
            ctx.R6 = Read32(__spLoads_sp + 8, 0x47004700);
            ctx.R7 = Read32(__spLoads_sp + 12, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(__spLoads_sp, 4);
            ctx.R13 = __spLoads_sp + 16;
            uint __old_sp_2 = ctx.R13;
            ctx.R0 = Read32(__old_sp_2 + 0, 0xB5F0B5F0);
            ctx.R13 = __old_sp_2 + 4;
            uint _t0 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t0, (_t0 & 1u) != 0u);
            // A target matching the entry link register returns normally. A target inside this
            // function's own address span, from 0x800A712 up to 0x7A bytes on, is raised through
            // Recomp.JumpError. Any other target is dispatched by Recomp.IndirectJump.
            if ((_t0 & ~1u) != returnAddress) {
                if ((_t0 & ~1u) - 0x800A712 < 0x7A) throw Recomp.JumpError(nameof(F48_16_Pow), 0x800A78A, _t0);
                Recomp.IndirectJump(ctx, _t0);
            }
        }

        /// <summary>
        /// Stores at R0 the hypotenuse of the values at R1 and R2. Both values are copied and made
        /// absolute, then ordered so the larger magnitude p sits at sp+0 and the smaller q at sp+8.
        /// Each round then applies r = (q/p)^2, s = r/(4+r), p += 2sp and q *= s, which keeps p^2 +
        /// q^2 unchanged in exact arithmetic while q shrinks. For 3 and 4: p = 4, q = 3, r =
        /// 0.5625, s ≈ 0.1233, p ≈ 4.986, q ≈ 0.370; the next round gives p ≈ 4.99999.
        /// </summary>
        public static void FP48_16_Hypot(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 7, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            uint __base = __sp - 20;
            Write32(__base + 0, ctx.R4);
            Write32(__base + 4, ctx.R5);
            Write32(__base + 8, ctx.R6);
            Write32(__base + 12, ctx.R7);
            Write32(__base + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(__base, 5);
            ctx.R13 = __sp - 20;
            // R8, R9 and R10 serve as locals (the pointer to q, the round counter and the output
            // pointer), so their old values are pushed through R5-R7 as a second block and
            // restored before returning.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint __sp_2 = ctx.R13;
            uint __base_2 = __sp_2 - 12;
            Write32(__base_2 + 0, ctx.R5);
            Write32(__base_2 + 4, ctx.R6);
            Write32(__base_2 + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(__base_2, 3);
            ctx.R13 = __sp_2 - 12;
            // The 32-byte frame holds p at sp+0 and q at sp+8. The slot at sp+16 holds the ratio
            // and later s, and sp+24 holds 4 + r and later the 2sp step.
            ctx.R13 = ctx.R13 - 32;
            // Keeps the output pointer. Both inputs are copied before anything is written, so
            // either may share memory with the output.
            ctx.R10 = ctx.R0;
            ctx.R0 = Word(ctx.R1 + 0, 0x90009000);
            ctx.R1 = Word(ctx.R1 + 4, 0x91019101);
            Write32(ctx.R13 + 0, ctx.R0);
            Write32(ctx.R13 + 4, ctx.R1);
            ctx.R0 = Word(ctx.R2 + 0, 0x90029002);
            ctx.R1 = Word(ctx.R2 + 4, 0x91039103);
            Write32(ctx.R13 + 8, ctx.R0);
            Write32(ctx.R13 + 12, ctx.R1);
            // Replaces each copy with its absolute value in place; R0 is the only operand set for
            // these calls.
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800A7B1;
            Funcs.F48_16_Abs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A7B0)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 holds the address of the second copy; it becomes the second operand of the
            // comparison and is then kept in R8 as the pointer to q.
            ctx.R4 = ctx.R13 + 8;
            {
                uint __a = ctx.R4, __b = 0;
                uint __result = __a + __b;
                ctx.N = (int)__result < 0;
                ctx.Z = __result == 0;
                ctx.C = __result < __a;
                ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                ctx.R0 = __result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800A7B9;
            Funcs.F48_16_Abs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A7B8)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Tests |first| < |second|. The boolean comes back in R0, and the shift by 24 makes
            // only its low byte decide the branch.
            ctx.R0 = ctx.R13;
            {
                uint __a = ctx.R4, __b = 0;
                uint __result = __a + __b;
                ctx.N = (int)__result < 0;
                ctx.Z = __result == 0;
                ctx.C = __result < __a;
                ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                ctx.R1 = __result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800A7C1;
            Funcs.FP48_16_SLessThan(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A7C0)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R8 = ctx.R4;
            {
                uint __a = ctx.R0, __b = 0;
                uint __result = __a - __b;
                ctx.N = (int)__result < 0;
                ctx.Z = __result == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __result)) < 0;
            }
            // A zero result means the first is not smaller, so the order already holds. Otherwise
            // the two values are swapped through the scratch slot at sp+16, which leaves sp+0 at
            // least as large in magnitude as sp+8.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 4 + CPUTiming.ROMFetch(0, 0, 0, 9, 1);
                ctx.R2 = Word(ctx.R13 + 0, 0x92049204);
                ctx.R3 = Word(ctx.R13 + 4, 0x93059305);
                Write32(ctx.R13 + 16, ctx.R2);
                Write32(ctx.R13 + 20, ctx.R3);
                ctx.R0 = Word(ctx.R13 + 8, 0x90009000);
                ctx.R1 = Word(ctx.R13 + 12, 0x91019101);
                Write32(ctx.R13 + 0, ctx.R0);
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                Write32(ctx.R13 + 12, ctx.R3);
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // If the smaller magnitude is zero, the loop is skipped, no division takes place and
            // the larger magnitude is the result unchanged.
            ctx.R0 = ctx.R8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800A7E3;
            Funcs.F48_16_IsZero(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A7E2)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint __a = ctx.R0, __b = 0;
                uint __result = __a - __b;
                ctx.N = (int)__result < 0;
                ctx.Z = __result == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __result)) < 0;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R9 counts completed q updates. R7 and R6 fix the scratch slots sp+16 and sp+24
                // for the whole loop.
                ctx.R0 = 0;
                ctx.R9 = ctx.R0;
                ctx.R7 = ctx.R13 + 16;
                ctx.R6 = ctx.R13 + 24;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true) {
                    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Ratio into sp+16: R0 is the destination, R1 points at q and R2 at p. The
                    // ratio is then squared in place to give r.
                    ctx.R4 = ctx.R7;
                    ctx.R1 = ctx.R8;
                    {
                        uint __a = ctx.R4, __b = 0;
                        uint __result = __a + __b;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __a;
                        ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                        ctx.R0 = __result;
                    }
                    ctx.R2 = ctx.R13;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800A80D;
                    Funcs.F48_16_SDiv(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A80C)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __a = ctx.R4, __b = 0;
                        uint __result = __a + __b;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __a;
                        ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                        ctx.R0 = __result;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800A813;
                    Funcs.F48_16_Square(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A812)) return;
                    Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 3, 1);
                    // Forms 4 + r at sp+24: 128 << 11 = 0x40000 is added to the low word, and an
                    // unsigned wrap (new low below old low) carries one into the high word.
                    // Example: low 0xFFFF0000 plus 0x40000 gives 0x00030000, which is below
                    // 0xFFFF0000, so the high word is incremented.
                    ctx.R0 = Word(ctx.R13 + 16, 0x68616861);
                    Write32(ctx.R13 + 24, ctx.R0);
                    ctx.R1 = Word(ctx.R4 + 4, 0x02C002C0);
                    ctx.R0 = 128;
                    ctx.R0 = ctx.R0 << 11;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R5 = ctx.R6;
                    Write32(ctx.R5 + 4, ctx.R1);
                    ctx.R0 = Word(ctx.R4 + 4, 0xD202D202);
                    {
                        uint __a = ctx.R1, __b = ctx.R0;
                        ctx.C = __a >= __b;
                    }
                    if (ctx.C) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 24, 0x90069006);
                        ctx.R0 = ctx.R0 + 1;
                        Write32(ctx.R13 + 24, ctx.R0);
                    }
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // s = r / (4 + r) overwrites r at sp+16, and then sp+24 becomes p * s.
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    {
                        uint __a = ctx.R5, __b = 0;
                        uint __result = __a + __b;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __a;
                        ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                        ctx.R2 = __result;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800A839;
                    Funcs.F48_16_SDiv(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A838)) return;
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R13;
                    {
                        uint __a = ctx.R4, __b = 0;
                        uint __result = __a + __b;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __a;
                        ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                        ctx.R2 = __result;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800A843;
                    Funcs.F48_16_SMul(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A842)) return;
                    Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    // Doubles the 8-byte product. The high word shifts left and receives the low
                    // word's top bit, which is tested as a sign, before the low word itself is
                    // shifted. Example: low 0x80000000 sets bit 0 of the high word and becomes 0.
                    ctx.R0 = Word(ctx.R13 + 24, 0x91069106);
                    ctx.R1 = ctx.R0 << 1;
                    Write32(ctx.R13 + 24, ctx.R1);
                    ctx.R0 = Word(ctx.R5 + 4, 0xDA02DA02);
                    {
                        uint __a = ctx.R0, __b = 0;
                        uint __result = __a - __b;
                        ctx.N = (int)__result < 0;
                        ctx.V = (int)((__a ^ __b) & (__a ^ __result)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.R1 = ctx.R1 | ctx.R0;
                        Write32(ctx.R13 + 24, ctx.R1);
                    }
                    Cycles += 5 + CPUTiming.ROMFetch(1, 3, 4, 4, 1);
                    ctx.R0 = Word(ctx.R6 + 4, 0x60706070);
                    ctx.R0 = ctx.R0 << 1;
                    Write32(ctx.R6 + 4, ctx.R0);
                    // Adds 2sp into p word by word. When the new low word is below the old one as
                    // unsigned values, a carry of one is added to the new high word.
                    ctx.R2 = Word(ctx.R13 + 4, 0x98069806);
                    ctx.R1 = Word(ctx.R13 + 0, 0x18091809);
                    ctx.R0 = Word(ctx.R13 + 24, 0x91009100);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    Write32(ctx.R13 + 0, ctx.R1);
                    ctx.R0 = Word(ctx.R6 + 4, 0x90019001);
                    ctx.R0 = ctx.R2 + ctx.R0;
                    Write32(ctx.R13 + 4, ctx.R0);
                    {
                        uint __a = ctx.R2, __b = ctx.R0;
                        uint __result = __a - __b;
                        ctx.Z = __result == 0;
                        ctx.C = __a >= __b;
                    }
                    if (!ctx.C || ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = ctx.R1 + 1;
                        Write32(ctx.R13 + 0, ctx.R0);
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Exits after the third update of p. R9 is 0 and then 1 on the first two
                    // rounds, which go on to update q; the round that sees 2 exits. So p is
                    // refined three times and q twice.
                    ctx.R2 = ctx.R9;
                    {
                        uint __a = ctx.R2, __b = 2;
                        uint __result = __a - __b;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (int)((__a ^ __b) & (__a ^ __result)) < 0;
                    }
                    if (ctx.Z) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // q *= s in place at sp+8, using s still held at sp+16, before the counter
                    // advances.
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R8;
                    {
                        uint __a = ctx.R7, __b = 0;
                        uint __result = __a + __b;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __a;
                        ctx.V = (int)((__a ^ __result) & (__b ^ __result)) < 0;
                        ctx.R2 = __result;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800A7FD;
                    Funcs.F48_16_SMul(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800A7FC)) return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R2 = 1;
                    ctx.R9 = ctx.R9 + ctx.R2;
                }
            }
            Cycles += 5 + CPUTiming.ROMFetch(2, 1, 4, 3, 3);
            // Writes the refined p, or the untouched larger magnitude when q was zero, through the
            // saved output pointer.
            ctx.R0 = Word(ctx.R13 + 0, 0x46524652);
            ctx.R1 = Word(ctx.R13 + 4, 0x60106010);
            ctx.R2 = ctx.R10;
            Write32(ctx.R2 + 0, ctx.R0);
            Write32(ctx.R2 + 4, ctx.R1);
            // Pops in reverse push order: the saved R8-R10 come back through R3-R5, then R4-R7,
            // and then the return target lands in R0.
            ctx.R13 = ctx.R13 + 32;
            uint __old_sp = ctx.R13;
            ctx.R3 = Read32(__old_sp + 0, 0x46A146A1);
            ctx.R4 = Read32(__old_sp + 4, 0x46A146A1);
            ctx.R5 = Read32(__old_sp + 8, 0x46A146A1);
            Cycles -= CPUTiming.SequentialSaving(__old_sp, 3);
            ctx.R13 = __old_sp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint __old_sp_2 = ctx.R13;
            ctx.R4 = Read32(__old_sp_2 + 0, 0x47004700);
            ctx.R5 = Read32(__old_sp_2 + 4, 0x47004700);
            ctx.R6 = Read32(__old_sp_2 + 8, 0x47004700);
            ctx.R7 = Read32(__old_sp_2 + 12, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(__old_sp_2, 4);
            ctx.R13 = __old_sp_2 + 16;
            uint __old_sp_3 = ctx.R13;
            ctx.R0 = Read32(__old_sp_3 + 0, 0x00000000);
            ctx.R13 = __old_sp_3 + 4;
            uint _t1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t1, (_t1 & 1u) != 0u);
            // Same return check as in F48_16_Pow, with this function's own span starting at
            // 0x800A78E and extending 0x104 bytes.
            if ((_t1 & ~1u) != returnAddress) {
                if ((_t1 & ~1u) - 0x800A78E < 0x104) throw Recomp.JumpError(nameof(FP48_16_Hypot), 0x800A890, _t1);
                Recomp.IndirectJump(ctx, _t1);
            }
        }
    }
}
