/*
 * Runs a recompiled comparison of two records in emulated memory, together with the caller that
 * builds those records on its own guest stack frame. __cmpdf2 spills its four argument registers
 * into a 56-byte frame and calls __unpack_d twice, once for a record at sp and once for a record
 * at sp+20. It then calls __fpcmp_parts_d with R0 and R1 pointing at those two records and returns
 * that method's R0 unchanged. __fpcmp_parts_d reads each record's class word (offset 0), sign word
 * (+4), signed exponent word (+8) and two further words compared unsigned (+16, then +12), and
 * leaves 1, 0 or -1 in R0. Both methods charge fetch and memory cycles to the shared Scheduler and
 * run pending events once Cycles reaches NextEvent. Each compares its popped return word with the
 * entry link register to decide between a normal C# return and an indirect jump.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Compares record a (pointer in R0) with record b (pointer in R1) and leaves the result in
        /// R0. The result is 1 when either class word is 0 or 1. When a class word is 4 or 2, the
        /// sign words decide. Otherwise the method compares sign, then exponent, then the +16 and
        /// +12 words in that order. Example: both records class 3, both signs 0, a.exponent 5,
        /// b.exponent 3 gives 1.
        /// </summary>
        public static void __fpcmp_parts_d(RecompContext ctx)
        {
            // Bit 0 is the Thumb bit, so it is masked off before the link register is compared
            // with the return word popped at done.
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4, R5, R6 and LR into the 16 bytes below the guest stack pointer, lowest
            // register at the lowest address; done reads them back at the same offsets.
            uint shadow = ctx.R13;
            uint saveSp = shadow - 16;
            Memory.Write32(saveSp, ctx.R4);
            Memory.Write32(saveSp + 4, ctx.R5);
            Memory.Write32(saveSp + 8, ctx.R6);
            Memory.Write32(saveSp + 12, ctx.R14);
            // The four stores are charged as one sequential burst, so the saving for consecutive
            // accesses is taken off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveSp, 4);
            ctx.R13 = shadow - 16;
            // R5 and R6 hold the a and b pointers for the whole method, because R0 and R1 are
            // reused for flags and results.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R0 = 0;
            // R1 keeps a's class word, which is still tested at neitherNan.
            ctx.R1 = Word(ctx.R5, 3623933952u);
            {
                // This is an unsigned compare with 1. C set with Z clear means a's class is above
                // 1, so R0 stays 0. A class of 0 or 1 sets R0 to 1.
                uint val1 = ctx.R1;
                uint val2 = 1;
                uint result = val1 - val2;
                ctx.Z = result == 0;
                ctx.C = val1 >= val2;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint val1 = ctx.R0;
                uint val2 = 0;
                uint result = val1 - val2;
                ctx.Z = result == 0;
                ctx.C = val1 >= val2;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
            }
            // A nonzero R0 (a's class is 0 or 1) skips the b check and falls through to the
            // return-1 block.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = 0;
                // R2 keeps b's class word for all later class tests.
                ctx.R2 = Word(ctx.R6, 3623933952u);
                {
                    uint val1 = ctx.R2;
                    uint val2 = 1;
                    uint result = val1 - val2;
                    ctx.Z = result == 0;
                    ctx.C = val1 >= val2;
                }
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint val1 = ctx.R0;
                    uint val2 = 0;
                    uint result = val1 - val2;
                    ctx.Z = result == 0;
                    ctx.C = val1 >= val2;
                    ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
                }
                // Reaching this branch means b's class is also above 1, so the method leaves the
                // return-1 path.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto neitherNan;
                }
            }
            // Reached when either class word is 0 or 1. The result is 1, and N and Z are set from
            // the move.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto done;
        neitherNan:;
            // R0 becomes 1 only when a's class word is 4.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.Z = ctx.R1 - 4 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.Z = ctx.R2 - 4 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Both class words are 4. The result is b.sign minus a.sign: a sign 0 with b
                    // sign 1 gives 1, a sign 1 with b sign 0 gives 0xFFFFFFFF, and equal signs
                    // give 0.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Word(ctx.R6 + 4, 440408640u);
                    ctx.R1 = Word(ctx.R5 + 4, 3764052058u);
                    {
                        uint val1 = ctx.R0;
                        uint val2 = ctx.R1;
                        uint result = val1 - val2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto done;
                }
            }
            // R0 is reloaded with a's class word because checkZero and the later class-2 tests
            // read it from R0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0;
            ctx.R0 = Word(ctx.R5, 3506491648u);
            ctx.Z = ctx.R0 - 4 == 0;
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
            ctx.Z = ctx.R1 == 0;
            // When a is class 4 and b is not, control skips the whole block to the code after it,
            // where a's sign alone decides.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                ctx.Z = ctx.R2 - 4 == 0;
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
                ctx.Z = ctx.R1 == 0;
                // When b is not class 4 either, control goes to checkZero with neither record in
                // class 4.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkZero;
                }
            // useBSign decides from b's sign alone: -1 when b.sign is 0, otherwise 1. It is
            // reached when b is class 4 and a is not, and also by a backward jump when a is class
            // 2 and b is not.
            useBSign:;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R0 = Word(ctx.R6 + 4, 1112097353u);
                ctx.R1 = 1;
                // 0 - 1 wraps to 0xFFFFFFFF, which is -1 as a signed result.
                ctx.R1 = 0 - ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto returnR1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto returnR1;
            // checkZero runs with neither class word equal to 4. When both class words are 2,
            // control jumps to equal and the result is 0.
            checkZero:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                ctx.Z = ctx.R0 - 2 == 0;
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
                ctx.Z = ctx.R1 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = 0;
                    ctx.Z = ctx.R2 - 2 == 0;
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
                    {
                        uint val1 = ctx.R1;
                        uint val2 = 0;
                        uint result = val1 - val2;
                        ctx.Z = result == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
                    }
                    // A nonzero R1 here means both class words are 2.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto equal;
                    }
                }
                // If only a is class 2, the result comes from b's sign through useBSign.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                ctx.Z = ctx.R0 - 2 == 0;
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
                ctx.Z = ctx.R1 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto useBSign;
                }
                // If only b is class 2, control falls into the a-sign block. If neither is class
                // 2, it jumps to bothFinite.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.Z = ctx.R2 - 2 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto bothFinite;
                }
            }
            // The result comes from a's sign: 1 when a.sign is 0, otherwise 1 - 2 = -1. This runs
            // when a is class 4 and b is not, or when b is class 2 and a is not.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R5 + 4, 671098880u);
            ctx.R1 = 1;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 - 2;
            }
        // returnR1 copies R1 into R0 by adding 0, which also sets N and Z from the result.
        returnR1:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint val1 = ctx.R1;
                uint val2 = 0;
                uint result = val1 + val2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < val1;
                ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto done;
        // bothFinite is reached when neither class word is 0, 1, 2 or 4. R4 keeps a's sign for
        // magnitudeGreater and magnitudeLess.
        bothFinite:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R6 + 4, 1115964036u);
            ctx.R4 = Word(ctx.R5 + 4, 3489976324u);
            ctx.Z = ctx.R4 - ctx.R0 == 0;
            // Equal signs go on to the exponent compare. Different signs fall straight into
            // magnitudeGreater, which yields 1 when a.sign is 0 and -1 otherwise.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto compareExponents;
            }
        // magnitudeGreater is entered when a's magnitude is above b's, or when the signs differ.
        // The result is 1 when a.sign is 0; otherwise 1 - 2 gives -1.
        magnitudeGreater:;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R0 = 1;
            {
                uint val1 = ctx.R4;
                uint val2 = 0;
                uint result = val1 - val2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = val1 >= val2;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto done;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint val1 = ctx.R0;
                uint val2 = 2;
                uint result = val1 - val2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = val1 >= val2;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto done;
        // Signs are equal here, so the exponent words at +8 are compared as signed values.
        compareExponents:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Word(ctx.R5 + 8, 1115767425u);
            ctx.R0 = Word(ctx.R6 + 8, 3707165942u);
            {
                uint val1 = ctx.R1;
                uint val2 = ctx.R0;
                uint result = val1 - val2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
            }
            // !Z && N==V is a signed greater-than. Example: a.exponent 2 and b.exponent -1 gives
            // 3, which is positive, so control goes to magnitudeGreater.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto magnitudeGreater;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint val1 = ctx.R1;
                uint val2 = ctx.R0;
                uint result = val1 - val2;
                ctx.N = (int)result < 0;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
            }
            // N==V is signed greater-or-equal. Since greater-than was handled above, this means
            // equal exponents, and control goes to compareFractions. A smaller a.exponent falls
            // into magnitudeLess.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto compareFractions;
            }
        // magnitudeLess is entered when a's magnitude is below b's. R0 starts at -1 and is kept
        // when a.sign is 0; otherwise the result becomes 1.
        magnitudeLess:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            {
                uint val1 = ctx.R4;
                uint val2 = 0;
                uint result = val1 - val2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = val1 >= val2;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto done;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto done;
        // Exponents are equal here. The +16 words are compared unsigned first, and the +12 words
        // only when the +16 words match.
        compareFractions:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R3 = Word(ctx.R5 + 16, 1116947091u);
            ctx.R2 = Word(ctx.R6 + 16, 3639269610u);
            {
                uint val1 = ctx.R3;
                uint val2 = ctx.R2;
                uint result = val1 - val2;
                ctx.Z = result == 0;
                ctx.C = val1 >= val2;
            }
            // C && !Z is an unsigned greater-than, so a's +16 word above b's means a has the
            // greater magnitude.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto magnitudeGreater;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R3 - ctx.R2 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The +16 words are equal, so a's +12 word above b's means magnitudeGreater.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = Word(ctx.R5 + 12, 1115767425u);
                ctx.R0 = Word(ctx.R6 + 12, 3638876388u);
                {
                    uint val1 = ctx.R1;
                    uint val2 = ctx.R0;
                    uint result = val1 - val2;
                    ctx.Z = result == 0;
                    ctx.C = val1 >= val2;
                }
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto magnitudeGreater;
                }
            }
            // The operands are reversed here, so b's +16 word above a's leads to magnitudeLess.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint val1 = ctx.R2;
                uint val2 = ctx.R3;
                uint result = val1 - val2;
                ctx.Z = result == 0;
                ctx.C = val1 >= val2;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto magnitudeLess;
            }
            // With equal +16 words, b's +12 word above a's leads to magnitudeLess; otherwise every
            // compared word matches and control falls into equal. Example: a (+16 = 7, +12 = 3)
            // against b (+16 = 7, +12 = 9) reaches magnitudeLess and gives -1 when the signs are
            // 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint val1 = ctx.R2;
                uint val2 = ctx.R3;
                uint result = val1 - val2;
                ctx.Z = result == 0;
                ctx.C = val1 >= val2;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = Word(ctx.R6 + 12, 1115767425u);
                ctx.R0 = Word(ctx.R5 + 12, 3639072999u);
                {
                    uint val1 = ctx.R1;
                    uint val2 = ctx.R0;
                    uint result = val1 - val2;
                    ctx.Z = result == 0;
                    ctx.C = val1 >= val2;
                    ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
                }
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto magnitudeLess;
                }
            }
        // equal sets the result to 0, with Z set and N clear.
        equal:;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint result = 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
        // Pops R4, R5 and R6 and the saved return word from the offsets used at entry, then
        // releases the 16 bytes.
        done:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint r13_4 = ctx.R13;
            uint readAddress = r13_4;
            ctx.R4 = Memory.Read32(readAddress, 3037771024u);
            ctx.R5 = Memory.Read32(readAddress + 4, 3037771024u);
            ctx.R6 = Memory.Read32(readAddress + 8, 3037771024u);
            uint loadedR14 = Memory.Read32(readAddress + 12, 3037771024u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(readAddress, 4);
            ctx.R13 = r13_4 + 16;
            Scheduler.Cycles += CPUTiming.JumpCycles(loadedR14, true);
            // A popped return word equal to the entry link register means an ordinary C# return.
            // Any other target within 252 bytes from 0x080B21FE throws JumpError, and the
            // remaining targets go through IndirectJump.
            if ((loadedR14 & ~1U) != returnAddress) 
            {
                if ((loadedR14 & ~1U) - 0x080B21FE < 252) 
                { 
                    throw Recomp.JumpError(nameof(__fpcmp_parts_d),0x080B22F8,loadedR14); 
                }
                Recomp.IndirectJump(ctx, loadedR14);
            }
        }

        /// <summary>
        /// Compares the value in R0:R1 with the value in R2:R3 and returns __fpcmp_parts_d's result
        /// in R0. Its frame holds 8 bytes for R4 and LR, then 56 bytes: one record at sp, one at
        /// sp+20 and the raw argument words at sp+40 through sp+55.
        /// </summary>
        public static void __cmpdf2(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint shadow = ctx.R13;
            uint saveSp = shadow - 8;
            Memory.Write32(saveSp, ctx.R4);
            Memory.Write32(saveSp + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveSp, 2);
            ctx.R13 = shadow - 8;
            // 56 bytes covers two 20-byte records plus 16 bytes for the four argument words.
            ctx.R13 = ctx.R13 - 56;
            // The first value's words go to sp+40 and sp+44, and the second value's words to sp+48
            // and sp+52.
            Memory.Write32(ctx.R13 + 40, ctx.R0);
            Memory.Write32(ctx.R13 + 44, ctx.R1);
            Memory.Write32(ctx.R13 + 48, ctx.R2);
            Memory.Write32(ctx.R13 + 52, ctx.R3);
            // R0 points at the first value's stored words and R1 at the record slot at sp.
            ctx.R0 = ctx.R13 + 40;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the odd (Thumb) guest address after the call, so the callee's popped
            // return word matches and it returns normally.
            ctx.R14 = 0x080B2311;
            Funcs.__unpack_d(ctx);
            // If the context is unwinding and resuming at this call's return point fails, the
            // method returns at once, before its own epilogue runs.
            if (IsUnwinding && !TryResumeAt(0x080B2310)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 48;
            // R4 keeps sp+20 so the second record's address is at hand for both the second unpack
            // and the comparison.
            ctx.R4 = ctx.R13 + 20;
            {
                uint val1 = ctx.R4;
                uint val2 = 0;
                uint result = val1 + val2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < val1;
                ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080B231B;
            Funcs.__unpack_d(ctx);
            if (IsUnwinding && !TryResumeAt(0x080B231A)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 points at the first record and R1 at the second. This order matters because the
            // result describes the first value relative to the second.
            ctx.R0 = ctx.R13;
            {
                uint val1 = ctx.R4;
                uint val2 = 0;
                uint result = val1 + val2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < val1;
                ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080B2323;
            Funcs.__fpcmp_parts_d(ctx);
            if (IsUnwinding && !TryResumeAt(0x080B2322)) { return; }
            // R0 is not touched after the call, so __fpcmp_parts_d's result is what this method
            // returns.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Releases the 56-byte area before popping R4 and the saved return word.
            ctx.R13 = ctx.R13 + 56;
            uint r13_4 = ctx.R13;
            uint readAddress = r13_4;
            ctx.R4 = Memory.Read32(readAddress, 3037771024u);
            uint loadedR14 = Memory.Read32(readAddress + 4, 3037771024u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(readAddress, 2);
            ctx.R13 = r13_4 + 8;
            Scheduler.Cycles += CPUTiming.JumpCycles(loadedR14, true);
            // The same return check as in __fpcmp_parts_d, but the range that throws is the 40
            // bytes starting at 0x080B22FE.
            if ((loadedR14 & ~1U) != returnAddress) 
            {
                if ((loadedR14 & ~1U) - 0x080B22FE < 40) 
                { 
                    throw Recomp.JumpError(nameof(__cmpdf2),0x080B2324,loadedR14); 
                }
                Recomp.IndirectJump(ctx, loadedR14);
            }
        }
    }
}
