/*
 * Multiplies two floating-point values passed as 32-bit words in R0 and R1 of the emulated
 * register context and leaves the packed product in R0, adding each instruction's cost to the
 * shared Cycles counter. It saves R4-R7, the link word, R8 and R9 on the emulated stack, reserves
 * a 56-byte frame, and has __unpack_f turn each operand into a four-word record inside that frame.
 * The two record class words then choose one outcome: a fixed NaN-case value, operand A or B with
 * a recomputed sign, or a multiplied, normalized and rounded third record built through __muldi3.
 * Every path ends in one __pack_f call, and then the saved registers are restored and control
 * returns to the popped address.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Entry R0 and R1 are the operand words and R13 is the emulated stack pointer. On
            /// return R0 holds whatever __pack_f produced, and R4-R9 and R13 are restored.
            /// </summary>
            public static void __mulsf3(RecompContext ctx) {
                const int StepNaN = 0;
                const int StepReturnA = 1;
                const int StepCheckBZero = 2;
                const int StepReturnB = 3;
                const int StepFixSignB = 4;
                const int StepMultiply = 5;

                // Keeps the caller's return address with the Thumb bit cleared so the popped
                // return word can be compared against it at the end.
                uint lr = ctx.R14 & 0xFFFFFFFEu;
                Cycles += ROMFetch(4, 3, 3, 1, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Pushes R4, R5, R6, R7 and the link word in ascending order at entry SP minus 20,
                // which is the order the final pop reads them back.
                uint entrySp = ctx.R13;
                uint pushBase = entrySp - 20;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R6);
                Write32(pushBase + 12, ctx.R7);
                Write32(pushBase + 16, ctx.R14);
                Cycles -= SequentialSaving(pushBase, 5);
                ctx.R13 = entrySp - 20;
                // R8 and R9 are moved through R6 and R7 and pushed as a second, 8-byte block,
                // because they are later used as frame pointers and must be restored before
                // returning.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint highSp = ctx.R13;
                uint highBase = highSp - 8;
                Write32(highBase, ctx.R6);
                Write32(highBase + 4, ctx.R7);
                Cycles -= SequentialSaving(highBase, 2);
                ctx.R13 = highSp - 8;
                // Reserves 56 bytes: record A at offsets 0-15, record B at 16-31, the result
                // record at 32-47, and the two incoming operand words at 48 and 52.
                ctx.R13 = ctx.R13 - 56;
                Write32(ctx.R13 + 48, ctx.R0);
                Write32(ctx.R13 + 52, ctx.R1);
                // __unpack_f takes a pointer to the packed word in R0 and the destination record
                // in R1, so operand A is unpacked from SP+48 into the record at SP.
                ctx.R0 = ctx.R13 + 48;
                ctx.R1 = ctx.R13;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to an odd return address inside this routine before each call; the
                // resume address checked afterwards is that value minus 1.
                ctx.R14 = 134943299;
                Funcs.__unpack_f(ctx);
                // If the callee left the context unwinding and resuming inside this routine fails,
                // the method exits at once without restoring the stack.
                if (IsUnwinding && !TryResumeAt(134943298u)) {
                    return;
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 52;
                // R4 keeps the address of record B (SP+16) for the whole method; the StepFixSignB
                // path later hands it to __pack_f.
                ctx.R4 = ctx.R13 + 16;
                uint unpackBase = ctx.R4;
                uint unpackOffset = 0;
                uint unpackTarget = unpackBase + unpackOffset;
                // The flag updates here and elsewhere reproduce the condition flags the emulated
                // instruction would set, so later code that reads ctx flags sees consistent
                // values.
                ctx.N = (int)unpackTarget < 0;
                ctx.Z = unpackTarget == 0;
                ctx.C = unpackTarget < unpackBase;
                ctx.V = (int)((unpackBase ^ unpackTarget) & (unpackOffset ^ unpackTarget)) < 0;
                ctx.R1 = unpackTarget;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134943309;
                Funcs.__unpack_f(ctx);
                if (IsUnwinding && !TryResumeAt(134943308u)) {
                    return;
                }
                Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
                // R7 is a second copy of the frame base, so R7+4, R7+8 and R7+12 address record
                // A's sign, exponent and fraction words.
                ctx.R7 = ctx.R13;
                // R8 and R9 both point at the result record at SP+32; R8 receives the class word
                // and R9 is passed to __pack_f on the multiply path.
                ctx.R0 = ctx.R13 + 32;
                ctx.R8 = ctx.R0;
                ctx.R0 = 0;
                // Word 0 of a record is its class. Record A's class stays in R1 and record B's
                // class later stays in R0 for the comparisons below.
                ctx.R1 = Word(ctx.R13, 687941889u);
                ctx.R9 = ctx.R8;
                uint classA = ctx.R1;
                uint classAOne = 1;
                uint classADiff = classA - classAOne;
                ctx.Z = classADiff == 0;
                ctx.C = classA >= classAOne;
                // Unsigned class > 1 leaves R0 at 0; class 0 or 1 sets R0 to 1. For example, class
                // 1 gives diff 0, Z set, so R0 becomes 1 and operand A is returned.
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                int step;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    step = StepReturnA;
                } else {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 0;
                    // Only reached when A's class is 2 or higher; the same 0-or-1 test is now
                    // applied to record B's class.
                    ctx.R0 = Word(ctx.R13 + 16, 3623933952u);
                    uint classB = ctx.R0;
                    uint classBOne = 1;
                    uint classBDiff = classB - classBOne;
                    ctx.Z = classBDiff == 0;
                    ctx.C = classB >= classBOne;
                    if (ctx.C && !ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 1;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 == 0;
                    // Z set here means B's class is also above 1, so the remaining cases are
                    // chosen in order: A class 4, B class 4, A class 2, then B class 2.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = 0;
                        // A's class equals 4: the result is the NaN-case value if B's class is 2,
                        // otherwise operand A.
                        ctx.Z = ctx.R1 - 4 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 1;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R2 == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R2 = 0;
                            // B's class equals 4 while A's is not: A's class 2 selects the NaN
                            // case, any other class returns operand B.
                            ctx.Z = ctx.R0 - 4 == 0;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R2 = 1;
                            }
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R2 == 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R2 = 0;
                                // A's class equals 2 returns operand A; any other class goes on to
                                // test B's class against 2.
                                ctx.Z = ctx.R1 - 2 == 0;
                                if (!ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R2 = 1;
                                }
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R2 == 0;
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    step = StepCheckBZero;
                                } else {
                                    step = StepReturnA;
                                }
                            } else {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.Z = ctx.R1 - 2 == 0;
                                if (!ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R0 = 1;
                                }
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                uint aZeroFlag = ctx.R0;
                                uint aZeroZero = 0;
                                uint aZeroDiff = aZeroFlag - aZeroZero;
                                ctx.N = (int)aZeroDiff < 0;
                                ctx.Z = aZeroDiff == 0;
                                ctx.C = aZeroFlag >= aZeroZero;
                                ctx.V = (int)((aZeroFlag ^ aZeroZero) & (aZeroFlag ^ aZeroDiff)) < 0;
                                // aZeroFlag is 1 only when A's class is 2, so Z set here means A's
                                // class is not 2 and B is returned.
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    step = StepReturnB;
                                } else {
                                    step = StepNaN;
                                }
                            }
                        } else {
                            // Here R0 still holds B's class; a class of 2 for B selects the NaN
                            // case, otherwise operand A is returned.
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R1 = 0;
                            ctx.Z = ctx.R0 - 2 == 0;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = 1;
                            }
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            uint bZeroFlag = ctx.R1;
                            uint bZeroZero = 0;
                            uint bZeroDiff = bZeroFlag - bZeroZero;
                            ctx.N = (int)bZeroDiff < 0;
                            ctx.Z = bZeroDiff == 0;
                            ctx.C = bZeroFlag >= bZeroZero;
                            ctx.V = (int)((bZeroFlag ^ bZeroZero) & (bZeroFlag ^ bZeroDiff)) < 0;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                step = StepNaN;
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                step = StepReturnA;
                            }
                        }
                    } else {
                        // B's class is 0 or 1, so operand B is returned; A's sign word is loaded
                        // first because StepFixSignB combines it with B's sign.
                        Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 4, 570434048u);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        step = StepFixSignB;
                    }
                }

                // All step paths set R0 to the pointer or value that the shared __pack_f call
                // below receives.
                if (step == StepNaN) {
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    // The NaN case passes this fixed value in R0 to __pack_f instead of a frame
                    // record.
                    ctx.R0 = 33791472;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else if (step == StepReturnA) {
                    // Returns record A after replacing its sign with "signs differ": the two sign
                    // words are XORed and reduced to 0 or 1.
                    Cycles += 2 + ROMFetch(4, 1, 2, 1, 1);
                    ctx.R0 = Word(ctx.R13 + 4, 1078476872u);
                    ctx.R1 = Word(ctx.R13 + 20, 1111573057u);
                    ctx.R0 = ctx.R0 ^ ctx.R1;
                    uint signDiff = ctx.R0;
                    uint signZero = 0;
                    // (0 - x) | x has bit 31 set for every nonzero x, so shifting it right by 31
                    // yields 1 when the signs differ and 0 when equal. For example, x = 1 gives
                    // 0xFFFFFFFF, then 1.
                    uint signNegated = signZero - signDiff;
                    ctx.V = (int)((signZero ^ signDiff) & (signZero ^ signNegated)) < 0;
                    ctx.R1 = signNegated;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    uint signBit = ctx.R1 >> 31;
                    ctx.N = (int)signBit < 0;
                    ctx.Z = signBit == 0;
                    ctx.C = (ctx.R1 & 0x40000000u) != 0;
                    ctx.R1 = signBit;
                    // Overwrites record A's sign word in place, then R0 = SP points __pack_f at
                    // record A.
                    Write32(ctx.R13 + 4, ctx.R1);
                    ctx.R0 = ctx.R13;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Reached only when neither class is 0, 1 or 4 and A's class is not 2; R0
                    // still holds B's class here.
                    if (step == StepCheckBZero) {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = 0;
                        ctx.Z = ctx.R0 - 2 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint bIsZero = ctx.R1;
                        uint bIsZeroZero = 0;
                        uint bIsZeroDiff = bIsZero - bIsZeroZero;
                        ctx.Z = bIsZeroDiff == 0;
                        ctx.C = bIsZero >= bIsZeroZero;
                        ctx.V = (int)((bIsZero ^ bIsZeroZero) & (bIsZero ^ bIsZeroDiff)) < 0;
                        // B's class not equal to 2 leads to the full multiply; equal to 2 returns
                        // operand B.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            step = StepMultiply;
                        } else {
                            step = StepReturnB;
                        }
                    }
                    if (step == StepReturnB) {
                        Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
                        // Loads record A's sign through R7 so StepFixSignB can combine it with B's
                        // sign; the StepReturnB path from B's class tests falls through to here.
                        ctx.R0 = Word(ctx.R7 + 4, 1078476872u);
                        step = StepFixSignB;
                    }
                    // Same 0-or-1 sign reduction as for A, but the result is written into record
                    // B's sign word at SP+20.
                    if (step == StepFixSignB) {
                        Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                        ctx.R1 = Word(ctx.R13 + 20, 1111573057u);
                        ctx.R0 = ctx.R0 ^ ctx.R1;
                        ctx.R1 = 0u - ctx.R0;
                        ctx.R1 = ctx.R1 | ctx.R0;
                        ctx.R1 = ctx.R1 >> 31;
                        Write32(ctx.R13 + 20, ctx.R1);
                        // R4 still holds SP+16 from before the second unpack, so R0 points
                        // __pack_f at record B.
                        uint resultB = ctx.R4;
                        uint resultBOffset = 0;
                        uint resultBAddress = resultB + resultBOffset;
                        ctx.N = (int)resultBAddress < 0;
                        ctx.Z = resultBAddress == 0;
                        ctx.C = resultBAddress < resultB;
                        ctx.V = (int)((resultB ^ resultBAddress) & (resultBOffset ^ resultBAddress)) < 0;
                        ctx.R0 = resultBAddress;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Full multiply: A's fraction (R7+12) is passed as the low word in R0 and
                        // B's fraction (SP+28) as R2, with both high words zeroed, so __muldi3
                        // forms their 64-bit product.
                        Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = Word(ctx.R7 + 12, 2584189447u);
                        ctx.R1 = 0;
                        ctx.R2 = Word(ctx.R13 + 28, 4026593280u);
                        uint highZero = 0;
                        ctx.N = (int)highZero < 0;
                        ctx.Z = highZero == 0;
                        ctx.R3 = highZero;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134943481;
                        Funcs.__muldi3(ctx);
                        if (IsUnwinding && !TryResumeAt(134943480u)) {
                            return;
                        }
                        // The product returns as R0 (low) and R1 (high); R5 keeps the high word
                        // and R6 the low word for normalization.
                        Cycles += 4 + ROMFetch(7, 3, 4, 3, 1);
                        ctx.R2 = ctx.R1;
                        ctx.R5 = ctx.R2;
                        ctx.R6 = ctx.R0;
                        // The result exponent is A's exponent plus B's exponent, stored in the
                        // result record at SP+40, then increased by 2.
                        ctx.R4 = Word(ctx.R7 + 8, 405018660u);
                        ctx.R0 = Word(ctx.R13 + 24, 2483721226u);
                        ctx.R4 = ctx.R4 + ctx.R0;
                        Write32(ctx.R13 + 40, ctx.R4);
                        // The result sign is 1 when the two sign words differ, using the same (0 -
                        // x) | x reduction, stored at SP+36.
                        ctx.R1 = Word(ctx.R7 + 4, 1078018113u);
                        ctx.R0 = Word(ctx.R13 + 20, 1112031816u);
                        ctx.R1 = ctx.R1 ^ ctx.R0;
                        ctx.R0 = 0u - ctx.R1;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        ctx.R0 = ctx.R0 >> 31;
                        Write32(ctx.R13 + 36, ctx.R0);
                        ctx.R4 = ctx.R4 + 2;
                        Write32(ctx.R13 + 40, ctx.R4);
                        uint productHigh = ctx.R2;
                        uint productZero = 0;
                        uint productDiff = productHigh - productZero;
                        ctx.N = (int)productDiff < 0;
                        ctx.V = (int)((productHigh ^ productZero) & (productHigh ^ productDiff)) < 0;
                        // N == V after comparing with zero means the high word is non-negative as
                        // a signed value; otherwise it is shifted down once below.
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R2 = 1;
                            ctx.R1 = 128;
                            ctx.R1 = ctx.R1 << 24;
                            // The shift is logical, so R5 is non-negative after the first pass and
                            // this loop runs exactly once, raising the exponent by 1.
                            while (true) {
                                Cycles += ROMFetch(5, 0, 0, 0, 0);
                                if (Cycles >= NextEvent) {
                                    HandleEvents(ctx);
                                }
                                ctx.R4 = ctx.R4 + 1;
                                ctx.R0 = ctx.R5;
                                ctx.R0 = ctx.R0 & ctx.R2;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                                    // Bit 0 of the high word is carried into bit 31 of the low
                                    // word only when that bit is set; when it is clear R6 is left
                                    // unshifted.
                                    ctx.R6 = ctx.R6 >> 1;
                                    ctx.R6 = ctx.R6 | ctx.R1;
                                }
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R5 = ctx.R5 >> 1;
                                uint shiftedHigh = ctx.R5;
                                uint shiftedZero = 0;
                                uint shiftedDiff = shiftedHigh - shiftedZero;
                                ctx.N = (int)shiftedDiff < 0;
                                ctx.V = (int)((shiftedHigh ^ shiftedZero) & (shiftedHigh ^ shiftedDiff)) < 0;
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += ROMFetch(0, 1, 0, 0, 0);
                            Write32(ctx.R13 + 40, ctx.R4);
                        }
                        Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                        // 0x3FFFFFFF is the normalization limit: the high word must end above it,
                        // meaning bit 30 or higher is set.
                        ctx.R0 = 1073741823;
                        uint fraction = ctx.R5;
                        uint normalLimit = ctx.R0;
                        uint limitDiff = fraction - normalLimit;
                        ctx.Z = limitDiff == 0;
                        ctx.C = fraction >= normalLimit;
                        // A high word already above the limit skips left-shifting; otherwise the
                        // exponent is reloaded into R1 to be decremented once per shift.
                        if (ctx.C && !ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + ROMFetch(4, 0, 0, 0, 1);
                            ctx.R4 = 128;
                            ctx.R4 = ctx.R4 << 24;
                            ctx.R3 = 1;
                            ctx.R2 = ctx.R0;
                            ctx.R1 = Word(ctx.R13 + 40, 7143533u);
                            while (true) {
                                Cycles += ROMFetch(6, 0, 0, 0, 0);
                                if (Cycles >= NextEvent) {
                                    HandleEvents(ctx);
                                }
                                ctx.R1 = ctx.R1 - 1;
                                // Each pass shifts the 64-bit pair R5:R6 left by one, moving bit
                                // 31 of the low word into bit 0 of the high word.
                                ctx.R5 = ctx.R5 << 1;
                                ctx.R0 = ctx.R6;
                                ctx.R0 = ctx.R0 & ctx.R4;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R5 = ctx.R5 | ctx.R3;
                                }
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R6 = ctx.R6 << 1;
                                uint shiftedFraction = ctx.R5;
                                uint shiftLimit = ctx.R2;
                                uint shiftDiff = shiftedFraction - shiftLimit;
                                ctx.Z = shiftDiff == 0;
                                ctx.C = shiftedFraction >= shiftLimit;
                                // Stops as soon as the high word exceeds 0x3FFFFFFF. For example,
                                // 0x20000000 needs one shift to reach 0x40000000, lowering the
                                // exponent by 1.
                                if (ctx.C && !ctx.Z) {
                                    break;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += ROMFetch(0, 1, 0, 0, 0);
                            // The decremented exponent is written back only when shifting took
                            // place; otherwise SP+40 keeps the value stored before.
                            Write32(ctx.R13 + 40, ctx.R1);
                        }
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // The low 7 bits of the fraction are tested; only the exact value 64 gets
                        // extra handling, and any other value leaves the fraction unchanged here.
                        ctx.R0 = 127;
                        ctx.R0 = ctx.R0 & ctx.R5;
                        uint guardBits = ctx.R0;
                        uint halfway = 64;
                        uint guardDiff = guardBits - halfway;
                        ctx.Z = guardDiff == 0;
                        ctx.C = guardBits >= halfway;
                        ctx.V = (int)((guardBits ^ halfway) & (guardBits ^ guardDiff)) < 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 128;
                            ctx.R0 = ctx.R0 & ctx.R5;
                            ctx.Z = ctx.R0 == 0;
                            bool roundUp = true;
                            // When the low 7 bits equal 64, 64 is added if bit 7 is set or the low
                            // product word is nonzero. For example, 0x400000C0 becomes 0x40000100.
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                uint lowBits = ctx.R6;
                                uint lowZero = 0;
                                uint lowDiff = lowBits - lowZero;
                                ctx.Z = lowDiff == 0;
                                ctx.C = lowBits >= lowZero;
                                ctx.V = (int)((lowBits ^ lowZero) & (lowBits ^ lowDiff)) < 0;
                                // A halfway pattern with bit 7 clear and an all-zero low word is
                                // left as is, such as 0x40000040 with R6 = 0.
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    roundUp = false;
                                }
                            }
                            if (roundUp) {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                uint unrounded = ctx.R5;
                                uint increment = 64;
                                uint rounded = unrounded + increment;
                                ctx.C = rounded < unrounded;
                                ctx.V = (int)((unrounded ^ rounded) & (increment ^ rounded)) < 0;
                                ctx.R5 = rounded;
                            }
                        }
                        Cycles += ROMFetch(1, 2, 2, 0, 0);
                        // The possibly rounded high word becomes the result fraction at SP+44.
                        Write32(ctx.R13 + 44, ctx.R5);
                        // Class 3 is written to word 0 of the result record through R8, and R9
                        // makes that record the __pack_f argument.
                        uint normalClass = 3;
                        ctx.N = (int)normalClass < 0;
                        ctx.Z = normalClass == 0;
                        ctx.R0 = normalClass;
                        ctx.R1 = ctx.R8;
                        Write32(ctx.R1, ctx.R0);
                        ctx.R0 = ctx.R9;
                    }
                }

                // Common exit: all outcomes reach this single __pack_f call, whose result stays in
                // R0 as the method's return value.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134943619;
                Funcs.__pack_f(ctx);
                if (IsUnwinding && !TryResumeAt(134943618u)) {
                    return;
                }
                Cycles += 2 + ROMFetch(3, 0, 1, 0, 1);
                // Releases the 56-byte frame, then pops the R8/R9 block through R3 and R4, which
                // undoes the two pushes in reverse order.
                ctx.R13 = ctx.R13 + 56;
                uint highPopSp = ctx.R13;
                ctx.R3 = Read32(highPopSp, 1184974497u);
                ctx.R4 = Read32(highPopSp + 4, 1184974497u);
                Cycles -= SequentialSaving(highPopSp, 2);
                ctx.R13 = highPopSp + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint popSp = ctx.R13;
                // Restores R4-R7 and reads the saved link word as the return target, leaving R13
                // equal to its value at entry.
                ctx.R4 = Read32(popSp, 1073692671u);
                ctx.R5 = Read32(popSp + 4, 1073692671u);
                ctx.R6 = Read32(popSp + 8, 1073692671u);
                ctx.R7 = Read32(popSp + 12, 1073692671u);
                uint returnTarget = Read32(popSp + 16, 1073692671u);
                Cycles -= SequentialSaving(popSp, 5);
                ctx.R13 = popSp + 20;
                // The jump cost is charged whether or not the target matches the entry link
                // register.
                Cycles += JumpCycles(returnTarget, true);
                // A target equal to the entry return address needs no action, since returning from
                // this method resumes the caller.
                if ((returnTarget & 0xFFFFFFFEu) != lr) {
                    // Unsigned subtraction makes this one comparison test the 354-byte window
                    // starting at 134943278, which contains the R14 values set before the calls;
                    // such a target raises JumpError.
                    if ((returnTarget & 0xFFFFFFFEu) - 134943278u < 354u) {
                        throw JumpError("__mulsf3", 134943626u, returnTarget);
                    }
                    // Any other mismatched target is handed to IndirectJump, which continues
                    // execution at that address.
                    IndirectJump(ctx, returnTarget);
                }
            }
        }
    }
}
