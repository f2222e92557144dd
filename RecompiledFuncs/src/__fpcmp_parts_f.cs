/*
 * Compares two single-precision values by unpacking each into a four-word record and then ranking
 * the two records. __cmpsf2 takes the raw bit patterns in R0 and R1 and builds a 40-byte stack
 * frame. It calls __unpack_f twice to fill records at sp+0 and sp+16, then passes both record
 * pointers to __fpcmp_parts_f. __fpcmp_parts_f reads word 0 as a class code, word 4 as the sign,
 * word 8 as a signed exponent and word 12 as the fraction, and leaves a signed ordering result in
 * R0. Both methods mirror register, stack and flag state in RecompContext, and charge
 * Scheduler.Cycles on every path, calling HandleEvents once the count reaches NextEvent.
 */
namespace RecompiledFuncs;

using static LibRecomp.Recomp;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R0 points at record a and R1 at record b. R4 is saved so it can hold pointer a while R0
        /// is reused for results. The local functions all share ctx, so flags set in one are read
        /// by the next.
        /// </summary>
        public static void __fpcmp_parts_f(RecompContext ctx) {
            // RA is the caller's return address with bit 0 cleared; the pop at the end compares
            // against it to tell an ordinary return from any other jump.
            uint RA = ctx.R14 & ~1u;
            // CYCLES: start of fn `__fpcmp_parts_f`: Branch + ROMFetch
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {r4, lr}
            {
                // Writes R4 and then R14 just below the old stack pointer, as a full-descending
                // push does; SequentialSaving then subtracts the cycles saved on the second,
                // adjacent write.
                uint _b = ctx.R13;
                uint _a = _b - 8u;
                Memory.Write32(_a, ctx.R4);
                Memory.Write32(_a + 4u, ctx.R14);
                // CYCLES SequentialSaving over adjacent store
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2);
                ctx.R13 = _b - 8u;
            }
            // R4 keeps pointer a for the whole comparison, and R2 takes a's class word, which
            // Compare tests first.
            ctx.R4 = ctx.R0;
            ctx.R0 = 0;
            ctx.R2 = Loads.Word(ctx.R4, 3623933952u);
            // Every path through Compare leaves the result in R0 before the pop below restores R4.
            Compare();

            // pop {r4, pc}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint sp = ctx.R13;
            // Restores R4 and reads the saved return address; the stack pointer then moves back up
            // by the 8 bytes pushed on entry.
            ctx.R4 = Memory.Read32(sp, 2961879178u);
            uint ret = Memory.Read32(sp + 4u, 2961879178u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 8u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, true);
            // A return address equal to RA needs no action. Any other address inside the window
            // tested next raises JumpError, and every remaining address is dispatched through
            // IndirectJump.
            if ((ret & ~1u) != RA) {
                if ((ret & ~1u) - 134943870u < 226u) {
                    throw Recomp.JumpError("__fpcmp_parts_f", 134944094u, ret);
                }
                Recomp.IndirectJump(ctx, ret);
            }

            // b's class is tested only when a is not NaN. Either NaN skips to the unordered
            // result, R0 = 1 with N and Z cleared.
            void Compare() {
                ctx.R0 = IsNan(ctx.R2);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = 0u;
                    // R3 now holds b's class, and it stays there until the sign load in
                    // CompareClasses overwrites it.
                    ctx.R3 = Loads.Word(ctx.R1, 3623933952u);
                    ctx.R0 = IsNan(ctx.R3);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        CompareClasses();
                        return;
                    }
                }
                // unordered: either operand is NaN
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Tests classes in a fixed order: both infinite, a infinite, b infinite, both zero,
            // one zero, then signs, exponents and fractions. The order matters: the zero tests
            // only run once neither operand is infinite, and the later sign load overwrites R3,
            // which Greater and Less read as a's sign.
            void CompareClasses() {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                // Class 4 is the infinity code, per the comment below; Matches leaves Z clear on a
                // hit.
                ctx.R0 = Matches(ctx.R2, 4u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R0 = Matches(ctx.R3, 4u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // both infinite: difference of the signs
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // The result is b's sign minus a's sign, so a = -inf (sign 1) with b =
                        // +inf (sign 0) gives 0 - 1 = -1, and equal signs give 0.
                        ctx.R0 = Loads.Word(ctx.R1 + 4u, 440408640u);
                        ctx.R1 = Loads.Word(ctx.R4 + 4u, 3763265614u);
                        ctx.R0 = Subtract(ctx.R0, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return;
                    }
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0u;
                // a's class is reloaded because R0 was overwritten by the Matches results above;
                // R2 is only a scratch result from here on.
                ctx.R0 = Loads.Word(ctx.R4, 3506491648u);
                ctx.R2 = Matches(ctx.R0, 4u);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Only a is infinite, so a's sign alone decides: a positive a gives 1 and a
                    // negative a gives -1.
                    SignOfA();
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = 0u;
                ctx.R2 = Matches(ctx.R3, 4u);
                if (!ctx.Z) {
                    // Only b is infinite, so b's sign decides, with the opposite polarity.
                    InfinityB();
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = 0u;
                // Class 2 is the zero code. When both operands are zero they compare equal
                // regardless of sign, so -0 against +0 gives 0.
                ctx.R2 = Matches(ctx.R0, 2u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = 0u;
                    ctx.R2 = Matches(ctx.R3, 2u);
                    // Setting C and clearing V leaves the flags an equal compare would give,
                    // before Equal sets N and Z.
                    ctx.C = true;
                    ctx.V = false;
                    if (!ctx.Z) {
                        // both zero
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Equal();
                        return;
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = 0u;
                // Reached when a is zero and b is not. Only b's sign matters, which InfinityB
                // already computes: a = 0 and b = 3 (sign 0) give -1.
                ctx.R2 = Matches(ctx.R0, 2u);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    InfinityB();
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                // b is zero and a is not, so a's sign decides the result through SignOfA.
                ctx.R0 = Matches(ctx.R3, 2u);
                if (!ctx.Z) {
                    SignOfA();
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // both finite and non-zero: compare signs
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R3 takes a's sign and R0 takes b's sign. Any difference means the operands lie
                // on opposite sides of zero, and Greater turns a's sign into 1 or -1.
                ctx.R3 = Loads.Word(ctx.R4 + 4u, 1115898499u);
                ctx.R0 = Loads.Word(ctx.R1 + 4u, 3489976324u);
                uint signDiff = ctx.R3 - ctx.R0;
                ctx.Z = signDiff == 0u;
                if (!ctx.Z) {
                    Greater();
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // same sign: compare exponents
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R2 = Loads.Word(ctx.R4 + 8u, 1115832962u);
                ctx.R0 = Loads.Word(ctx.R1 + 8u, 3707165942u);
                {
                    // Exponents are compared as signed values: !Z && N == V is signed
                    // greater-than, and N != V below is signed less-than. For exponents a = -3 and
                    // b = 2, res = -5 with no overflow, so N is set, V is clear and Less runs.
                    uint val = ctx.R2;
                    uint op = ctx.R0;
                    uint res = val - op;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.V = (int)((val ^ op) & (val ^ res)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Greater();
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint val = ctx.R2;
                    uint op = ctx.R0;
                    uint res = val - op;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((val ^ op) & (val ^ res)) < 0;
                }
                if (ctx.N != ctx.V) {
                    Less();
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // same exponent: compare fractions
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Fractions are compared unsigned: C && !Z means higher, and !C below means lower.
                // Equal sign, exponent and fraction fall through to Equal.
                ctx.R0 = Loads.Word(ctx.R4 + 12u, 1116226184u);
                ctx.R1 = Loads.Word(ctx.R1 + 12u, 3639269610u);
                {
                    uint val = ctx.R0;
                    uint op = ctx.R1;
                    uint res = val - op;
                    ctx.Z = res == 0u;
                    ctx.C = val >= op;
                }
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Greater();
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint val = ctx.R0;
                    uint op = ctx.R1;
                    uint res = val - op;
                    ctx.C = val >= op;
                    ctx.V = (int)((val ^ op) & (val ^ res)) < 0;
                }
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Less();
                    return;
                }
                Equal();
            }

            // Loads b's sign. R1 starts at 0 - 1 = -1 and becomes 1 when the sign word is nonzero,
            // so a positive b yields -1 and a negative b yields 1.
            void InfinityB() {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R1 + 4u, 1112097353u);
                ctx.R1 = 1u;
                ctx.R1 = 0u - ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                SignResult();
            }

            // Does for a what InfinityB does for b: R1 starts at 1 and becomes 1 - 2 = -1 when a's
            // sign word is nonzero.
            void SignOfA() {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 4u, 671098880u);
                ctx.R1 = 1u;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 - 2u;
                }
                SignResult();
            }

            // Copies R1 into R0 by adding zero. N and Z are set from the value, and C and V end up
            // clear because adding zero cannot carry or overflow.
            void SignResult() {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint val = ctx.R1;
                uint op = 0u;
                uint res = val + op;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < val;
                ctx.V = (int)((val ^ res) & (op ^ res)) < 0;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Used when a has the larger magnitude or the signs differ, and needs R3 to hold a's
            // sign. Sign 0 returns 1; otherwise 1 - 2 wraps to 0xFFFFFFFF, which is -1.
            void Greater() {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R0 = 1u;
                Subtract(ctx.R3, 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = Subtract(ctx.R0, 2u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Used when a has the smaller magnitude: the result is -1 when a's sign is zero, and
            // otherwise 1 with N and Z cleared.
            void Less() {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R0 = 1u;
                ctx.R0 = 0u - ctx.R0;
                Subtract(ctx.R3, 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // R0 becomes 0 with Z set and N clear, the flag state of an equal compare.
            void Equal() {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
            }

            // Returns 1 for class 0 or 1, the classes treated as NaN, and 0 otherwise. With cls 0,
            // diff wraps to 0xFFFFFFFF and C is clear, so hit is 1; with cls 2, C is set and Z
            // clear, so hit is 0. Z is left as the inverse of hit, so callers branch on !Z for a
            // NaN.
            uint IsNan(uint cls) {
                uint diff = cls - 1u;
                ctx.Z = diff == 0u;
                ctx.C = cls >= 1u;
                uint hit = 0u;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    hit = 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = hit == 0u;
                ctx.C = true;
                ctx.V = false;
                return hit;
            }

            // Returns 1 and clears Z when cls equals expected; otherwise returns 0 with Z set. The
            // two outcomes are charged different cycle counts.
            uint Matches(uint cls, uint expected) {
                uint diff = cls - expected;
                ctx.Z = diff == 0u;
                uint hit = 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    hit = 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = hit == 0u;
                return hit;
            }

            // Sets N, Z, C and V as an ARM subtract does: C means no borrow (value >= operand),
            // and V marks signed overflow, where the operands differ in sign and the result's sign
            // differs from value's.
            uint Subtract(uint value, uint operand) {
                uint result = value - operand;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = value >= operand;
                ctx.V = (int)((value ^ operand) & (value ^ result)) < 0;
                return result;
            }
        }

        /// <summary>
        /// Takes the two raw float bit patterns in R0 and R1 and returns the __fpcmp_parts_f result
        /// unchanged in R0.
        /// </summary>
        public static void __cmpsf2(RecompContext ctx) {
            uint RA = ctx.R14 & ~1u;
            // CYCLES start of `__cmpsf2`: direct Jump ROMFetch; Push composite
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {r4, lr}
            {
                uint _b = ctx.R13;
                uint _a = _b - 8u;
                Memory.Write32(_a, ctx.R4);
                Memory.Write32(_a + 4u, ctx.R14);
                // CYCLES SequentialSaving over adjacent store
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2);
                ctx.R13 = _b - 8u;
            }
            // Reserves a 40-byte frame: record a at sp+0, record b at sp+16, raw a at sp+32 and
            // raw b at sp+36. Each __unpack_f call is given the raw word's address in R0 and a
            // record address in R1.
            ctx.R13 = ctx.R13 - 40u;
            Memory.Write32(ctx.R13 + 32u, ctx.R0);
            Memory.Write32(ctx.R13 + 36u, ctx.R1);
            ctx.R0 = ctx.R13 + 32u;
            ctx.R1 = ctx.R13;
            // CYCLES Call ROMFetch
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the return point before the call. If the context is unwinding
            // afterwards and TryResumeAt returns false, this method returns at once without
            // finishing.
            ctx.R14 = 134944113u;
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134944112u)) return;
            // CYCLES Call return (Jump composite fetch)
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 36u;
            // R4 holds the pointer to record b; it is the register this method saves and restores,
            // and it is passed again as R1 for the comparison.
            ctx.R4 = ctx.R13 + 16u;
            {
                // Copying R4 into R1 by adding zero also sets N and Z from the pointer and clears
                // C and V.
                uint val = ctx.R4;
                uint op = 0u;
                uint res = val + op;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < val;
                ctx.V = (int)((val ^ res) & (op ^ res)) < 0;
                ctx.R1 = res;
            }
            // CYCLES Call ROMFetch
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944123u;
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134944122u)) return;
            // CYCLES Call return (Jump composite fetch)
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = record a and R1 = record b, the operand order __fpcmp_parts_f expects.
            ctx.R0 = ctx.R13;
            {
                uint val = ctx.R4;
                uint op = 0u;
                uint res = val + op;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < val;
                ctx.V = (int)((val ^ res) & (op ^ res)) < 0;
                ctx.R1 = res;
            }
            // CYCLES Call ROMFetch
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134944131u;
            Funcs.__fpcmp_parts_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134944130u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Releases the 40-byte frame before popping, so that sp again points at the saved R4
            // and return address.
            ctx.R13 = ctx.R13 + 40u;
            // pop {r4, pc}
            uint sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 3037771024u);
            uint ret = Memory.Read32(sp + 4u, 3037771024u);
            // CYCLES SequentialSaving over adjacent load
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 8u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, true);
            // As in __fpcmp_parts_f, only a return address other than RA needs handling: an
            // address inside this window raises JumpError, and any other address goes through
            // IndirectJump.
            if ((ret & ~1u) != RA) {
                if ((ret & ~1u) - 134944098u < 36u) {
                    throw Recomp.JumpError("__cmpsf2", 134944132u, ret);
                }
                Recomp.IndirectJump(ctx, ret);
            }
        }
    }
}
