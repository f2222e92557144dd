/*
 * Decides whether the structure whose address is in R1 lies on the same row, column or exact
 * diagonal as the one in R0, and close enough; the answer goes back in R0 as 1 or 0. It reads
 * signed 16-bit values at offsets 4 and 6 of both structures, takes the larger absolute
 * difference, and returns 0 when that is above 10 or above the signed limit in R2. Past that gate,
 * an equal pair of differences always ends at ReturnTrue; otherwise only a shared offset-4 or
 * offset-6 value does. The non-diagonal outcome travels in R6 (-1 false, 6 true) to CheckSign.
 * Cycles collects a cost for each modelled fetch and access, and the epilogue pops the 20-byte
 * frame pushed at entry.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {

        /// <summary>
        /// Expects R0 and R1 to hold structure addresses and R2 a signed limit; R4 to R7 are
        /// restored before returning and R0 carries the result.
        /// </summary>
        public static void IsTargetInLineRange(RecompContext ctx) {
            // Bit 0 is cleared so this can be compared with the popped return value, which is
            // masked the same way.
            var ReturnAddress = ctx.R14 & ~1U;
            Cycles += 2 + ROMFetch(4, 1, 3, 0, 2);
            // Pending events are handled once at entry, before any register or memory is touched.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // R4, R5, R6, R7 and R14 are stored in that order at SP-20 upwards; the epilogue reads
            // them back from the same offsets, and SP is lowered only after all five stores.
            var temp_SP = ctx.R13;
            var address = temp_SP - 20;
            Write32(address, ctx.R4);
            Write32(address + 4, ctx.R5);
            Write32(address + 8, ctx.R6);
            Write32(address + 12, ctx.R7);
            Write32(address + 16, ctx.R14);
            Cycles -= SequentialSaving(address, 5);
            ctx.R13 = temp_SP - 20;
            // The two addresses are moved into saved registers because R0 and R1 are reused as
            // scratch for every load below.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R0 = 4;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1592286952U);
            ctx.R3 = 4;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R3, 721431296U);
            ctx.R3 = ctx.R1 - ctx.R0;
            // Against zero V is always false, so N==V means R3 is non-negative; for 3 at offset 4
            // in the first structure and 7 in the second, R3 is -4, N is set and the else branch
            // negates it to 4.
            ctx.N = (int)(ctx.R3 - 0U) < 0;
            ctx.V = (int)((ctx.R3 ^ 0U) & (ctx.R3 ^ (ctx.R3 - 0U))) < 0;
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 0U - ctx.R3;
            }
            Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
            ctx.R6 = 6;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R6, 1609064424U);
            ctx.R7 = 6;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 687876352U);
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.N = (int)(ctx.R1 - 0U) < 0;
            ctx.V = (int)((ctx.R1 ^ 0U) & (ctx.R1 ^ (ctx.R1 - 0U))) < 0;
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 0U - ctx.R1;
            }
            // R0 becomes the larger absolute difference: with 4 for offset 4 and 2 for offset 6,
            // R1 < R3 takes the else branch and R0 = 4.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R1;
            ctx.N = (int)(ctx.R1 - ctx.R3) < 0;
            ctx.V = (int)((ctx.R1 ^ ctx.R3) & (ctx.R1 ^ (ctx.R1 - ctx.R3))) < 0;
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R3;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // The condition !Z && N==V is signed greater-than, so 11 or more exits false while 10
            // passes.
            ctx.N = (int)(ctx.R0 - 10U) < 0;
            ctx.Z = ctx.R0 - 10U == 0U;
            ctx.C = ctx.R0 >= 10U;
            ctx.V = (int)((ctx.R0 ^ 10U) & (ctx.R0 ^ (ctx.R0 - 10U))) < 0;
            if (!ctx.Z && (ctx.N == ctx.V)) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R2 is compared as a signed value too, so a limit of 3 rejects a difference of 4 but
            // accepts 3.
            ctx.N = (int)(ctx.R0 - ctx.R2) < 0;
            ctx.Z = ctx.R0 - ctx.R2 == 0U;
            ctx.C = ctx.R0 >= ctx.R2;
            ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ (ctx.R0 - ctx.R2))) < 0;
            if (!ctx.Z && (ctx.N == ctx.V)) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // R6 = -1 is the default outcome; CheckSign turns any negative R6 into a false result.
            ctx.R6 = 1;
            ctx.R6 = 0U - ctx.R6;
            // Equal absolute differences (an exact diagonal, including both being zero) stay here;
            // all others go to SecondCheck.
            ctx.Z = ctx.R3 - ctx.R1 == 0U;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto SecondCheck;
            }
            Cycles += 4 + ROMFetch(2, 0, 2, 2, 2);
            ctx.R0 = 4;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1588092584U);
            ctx.R2 = 4;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 2292943019U);
            // The unsigned copies are shifted left by 16 later, which makes the signed 32-bit
            // compare equal to a signed 16-bit compare of the same values.
            ctx.R2 = Halfword(ctx.R4 + 4, 1115767425U);
            ctx.R3 = Halfword(ctx.R5 + 4, 3657947655U);
            ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            // If the first structure's offset-4 value is not below the second's, the offset-6
            // loads are skipped.
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R6 = 6;
                ctx.R1 = SignedHalfword(ctx.R4 + ctx.R6, 1609064424U);
                ctx.R7 = 6;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 3678198588U);
                ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                // Unequal offset-6 values return true from either test; equal ones fall through to
                // the shifted compare.
                if (ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
                ctx.Z = ctx.R1 - ctx.R0 == 0U;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
            }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R2 << 16;
            ctx.R0 = ctx.R3 << 16;
            // R6 is set to 7 before either exit to CheckSign, so every path through this diagonal
            // branch ends at ReturnTrue.
            ctx.R6 = 7;
            ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
            ctx.Z = ctx.R1 - ctx.R0 == 0U;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            if (ctx.Z || (ctx.N != ctx.V)) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckSign;
            }
            Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = 6;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1588092584U);
            ctx.R2 = 6;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 3710770477U);
            ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
            ctx.Z = ctx.R1 - ctx.R0 == 0U;
            ctx.C = ctx.R1 >= ctx.R0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            if (ctx.Z || (ctx.N != ctx.V)) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckSign;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto ReturnTrue;
            // R6 is still -1 here; the checks below return true or set R6 to 6 only when the two
            // structures share the offset-4 value or the offset-6 value.
            SecondCheck:
            Cycles += 4 + ROMFetch(2, 0, 2, 2, 2);
            ctx.R3 = 4;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R3, 1609064424U);
            ctx.R7 = 4;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 2292943019U);
            ctx.R2 = Halfword(ctx.R4 + 4, 1115767425U);
            ctx.R3 = Halfword(ctx.R5 + 4, 3506819333U);
            ctx.Z = ctx.R1 - ctx.R0 == 0U;
            // Equal offset-4 values with the first offset-6 value lower return true at once.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = 6;
                ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1609064424U);
                ctx.R7 = 6;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 3676363552U);
                ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                if (ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R2 << 16;
            ctx.R0 = ctx.R3 << 16;
            ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            // First offset-4 value lower: equal offset-6 values return true, others fall on.
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = 6;
                ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1609064424U);
                ctx.R7 = 6;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 3491155990U);
                ctx.Z = ctx.R1 - ctx.R0 == 0U;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R2 << 16;
            ctx.R0 = ctx.R3 << 16;
            ctx.Z = ctx.R1 - ctx.R0 == 0U;
            // Equal offset-4 values with the first offset-6 value higher return true; this covers
            // the case the earlier equal-value test left over.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = 6;
                ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1609064424U);
                ctx.R7 = 6;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 3691830284U);
                ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
                ctx.Z = ctx.R1 - ctx.R0 == 0U;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R2 << 16;
            ctx.R0 = ctx.R3 << 16;
            ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
            ctx.Z = ctx.R1 - ctx.R0 == 0U;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            // First offset-4 value higher: equal offset-6 values set R6 to 6, which CheckSign
            // accepts; unequal values leave -1 and lead to false.
            if (ctx.Z || (ctx.N != ctx.V)) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = 6;
                ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1588092584U);
                ctx.R2 = 6;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 3506491648U);
                ctx.Z = ctx.R1 - ctx.R0 == 0U;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 6;
                }
            }
            // Comparing R6 with zero leaves V clear, so N alone decides: -1 goes to ReturnFalse,
            // while 6 or 7 falls into ReturnTrue.
            CheckSign:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)(ctx.R6 - 0U) < 0;
            ctx.C = ctx.R6 >= 0U;
            ctx.V = (int)((ctx.R6 ^ 0U) & (ctx.R6 ^ (ctx.R6 - 0U))) < 0;
            if (ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            ReturnTrue:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1;
            // N and Z are set from R0 as a flag-setting move would, so flags after return match
            // the result.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
            ReturnFalse:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            // Both result paths join here with R0 already set.
            Epilogue:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var temp_SP_2 = ctx.R13;
            address = temp_SP_2;
            // The four saved registers are read back from the stack in the order they were stored,
            // and SP moves up 16.
            ctx.R4 = Read32(address, 1191724808U);
            ctx.R5 = Read32(address + 4, 1191724808U);
            ctx.R6 = Read32(address + 8, 1191724808U);
            ctx.R7 = Read32(address + 12, 1191724808U);
            Cycles -= SequentialSaving(address, 4);
            ctx.R13 = temp_SP_2 + 16U;
            var temp_SP_3 = ctx.R13;
            address = temp_SP_3;
            // The saved R14 is popped into R1, and SP moves up 4 more, restoring the 20 bytes
            // taken at entry.
            ctx.R1 = Read32(address, 3052451312U);
            ctx.R13 = temp_SP_3 + 4U;
            var temp_r1 = ctx.R1;
            // The jump cost depends on the target and on whether bit 0 of it is set.
            Cycles += JumpCycles(temp_r1, (temp_r1 & 1U) != 0U);
            // When the popped address matches the caller's R14 the method just returns; otherwise,
            // a target inside the 222-byte window starting at 134726818 throws JumpError and any
            // other goes to IndirectJump.
            if ((temp_r1 & ~1U) != ReturnAddress) {
                if ((temp_r1 & ~1U) - 134726818U < 222U) {
                    throw JumpError("IsTargetInLineRange", 134727038U, temp_r1);
                }
                IndirectJump(ctx, temp_r1);
            }
        }
    }
}
