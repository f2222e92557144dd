/*
 * Runs one update for the entity whose pointer arrives in R0 and stays in R7. Once the pointer is
 * nonzero, EntityIsValid passes and IsFloorOver returns zero, it may add points to the halfword at
 * info+14 from an accumulator, where info is the word at entity+112 held in R6. It then walks a
 * fixed series of flag and counter bytes in that block, calling an end routine when a counter
 * reads zero after sub_80838EC, and re-runs both checks between groups. Every exit shares one
 * epilogue that restores R4–R8 and returns.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /* 0x8074B56 */
            public static void TickStatusAndHealthRegen(RecompContext ctx) {
                // Keeps the caller's return address with bit 0 cleared. The epilogue compares the
                // popped return address against this value to choose between a plain C# return and
                // an indirect jump, so it must be captured before any call below overwrites
                // ctx.R14.
                var R14 = ctx.R14 & ~1U;
                // Charges the fetch cost of the first instructions and services any scheduler
                // event that has come due before the prologue writes to guest memory. The same
                // Cycles-versus-NextEvent check reappears at the top of each data-dependent loop
                // below.
                Cycles += ROMFetch(2, 2, 2, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var R13 = ctx.R13;
                // Builds a 20-byte frame holding R4, R5, R6, R7 and LR at ascending addresses, the
                // layout of a five-register Thumb push. The epilogue reads these slots back at the
                // same offsets, so the two layouts must be changed together.
                var frame = R13 - 20;
                Write32(frame, ctx.R4);
                Write32(frame + 4, ctx.R5);
                Write32(frame + 8, ctx.R6);
                Write32(frame + 12, ctx.R7);
                Write32(frame + 16, ctx.R14);
                // Five consecutive words are stored as one burst, so the sequential-access saving
                // for that burst is taken back off the cycle count; the epilogue does the same for
                // its four-word load.
                Cycles -= SequentialSaving(frame, 5);
                ctx.R13 = R13 - 20;
                // R8 is a high register that a Thumb push cannot store directly, so it is copied
                // through R7 and written to a separate 4-byte slot just below the main frame. That
                // slot is the first one popped in the epilogue, and R8 is reused later as a flag
                // for the ten-byte loop.
                ctx.R7 = ctx.R8;
                R13 = ctx.R13;
                Write32(R13 - 4, ctx.R7);
                ctx.R13 = R13 - 4;
                // R7 now holds the entity pointer for the whole body. Every later call that takes
                // the entity reads it from R7, and the epilogue restores the caller's R7 from the
                // frame.
                ctx.R7 = ctx.R0;
                uint lhs, rhs, res;
                // The do/while(false) runs once. Each break inside it jumps straight to the shared
                // epilogue, which is how the guest's early-exit branches are expressed without
                // duplicating the register restore.
                do {
                    // Compares the entity pointer with zero and sets N, Z, C and V the way a Thumb
                    // CMP does. A null pointer breaks out before anything is read through it or
                    // passed to EntityIsValid.
                    lhs = ctx.R7; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        // The two arms charge different prefetch costs for a branch that is not
                        // taken and one that is taken. This keeps the cycle count in step with the
                        // guest whichever way the test goes; the same pairing appears at every
                        // conditional below.
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // LR is set to the call site plus one, the Thumb bit, so a callee returning
                    // through it comes back here. R0 still holds the entity pointer, because
                    // nothing has written R0 since entry.
                    ctx.R14 = 0x8074B67;
                    Funcs.EntityIsValid(ctx);
                    // If the runtime is unwinding and cannot resume at this call site (the same
                    // address with bit 0 clear), the method returns at once without reaching the
                    // epilogue. Every guest call below is followed by the same check with its own
                    // address.
                    if (IsUnwinding && !TryResumeAt(0x8074B66))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result is tested. Shifting left by 24 drops the
                    // upper bits, so for example a return of 0x100 tests as zero and counts as
                    // invalid, breaking out.
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074B73;
                    // IsFloorOver is tested the opposite way to EntityIsValid. A nonzero low byte
                    // breaks out, and the body continues only while its result is zero.
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074B72))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074B7F;
                    // Reached only after both checks pass. R0 is zero here, because the branch
                    // above continues only when the shifted result is zero. No result from this
                    // call is read afterward, since R0 is overwritten two lines later.
                    Funcs.sub_805229C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074B7E))
                        return;
                    Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                    // R6 becomes the word at entity+112 and stays the base for every field read or
                    // written from here to the end of the body. It is loaded once and not
                    // refreshed after later calls.
                    ctx.R6 = Word(ctx.R7 + 112, 4784201U);
                    // 0xA3 << 1 is 326. A nonzero byte at R6+326 skips the whole regeneration
                    // block and goes straight to the status counters at R6+168 and beyond.
                    ctx.R1 = 0xA3;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R6 + ctx.R1;
                    ctx.R0 = Read8(ctx.R0, 3512586589U);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        // The byte at R6+172 is also the flag tested by the EndBurnClassStatus
                        // group below. Values 2 and 3 here skip regeneration, and any other value,
                        // including zero, carries on to the threshold calculation.
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 + 172;
                        ctx.R0 = Read8(ctx.R0, 3495481432U);
                        res = ctx.R0 - 2; ctx.Z = res == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            res = ctx.R0 - 3; ctx.Z = res == 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                // R4 starts at zero and becomes the regeneration threshold. If the
                                // byte at R6+6 is nonzero, R4 stays zero and the zero test below
                                // skips regeneration entirely.
                                ctx.R4 = 0;
                                ctx.R0 = Read8(ctx.R6 + 6, 3506819333U);
                                lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                                ctx.Z = res == 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                if (!ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                                    // R2 = 2 is used as the offset for the signed halfword at
                                    // R6+2, which GetRegenSpeed receives in R0. The 2 is still in
                                    // R2 when the call is made.
                                    res = 0x2; ctx.N = res >> 31 == 1; ctx.Z = res == 0;
                                    ctx.R2 = res;
                                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 4290904001U);
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8074BAB;
                                    Funcs.GetRegenSpeed(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8074BAA))
                                        return;
                                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                                    // The result is zero-extended from its low byte, so 0x1234
                                    // gives a threshold of 0x34. A result whose low byte is zero
                                    // leaves R4 at zero, and regeneration is skipped.
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R4 = ctx.R0 >> 24;
                                }
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                // A zero threshold means no regeneration on this call. Control
                                // passes to the status section without touching the accumulator at
                                // R6+504 or the halfword at R6+14.
                                ctx.Z = ctx.R4 == 0;
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    // An ADD of zero copies the entity pointer into R0 while
                                    // setting flags, which is the Thumb way of moving between low
                                    // registers. HasHeldItem receives the entity in R0 and 10 in
                                    // R1.
                                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                    ctx.C = res < lhs;
                                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                    ctx.R0 = res;
                                    res = 0xA; ctx.N = res >> 31 == 1; ctx.Z = res == 0;
                                    ctx.R1 = res;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8074BBB;
                                    Funcs.HasHeldItem(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8074BBA))
                                        return;
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = ctx.R0 == 0;
                                    // When HasHeldItem returns a nonzero low byte, the signed
                                    // halfword at 0x80F4FC4 is added to the threshold. Because the
                                    // load is signed, a negative table value lowers the threshold
                                    // instead.
                                    if (ctx.Z) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 2 + ROMFetch(1, 1, 2, 0, 2);
                                        ctx.R0 = 0x80F4FC4;
                                        ctx.R3 = 0;
                                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 472914992U);
                                        ctx.R4 = ctx.R4 + ctx.R0;
                                    }
                                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R6;
                                    ctx.R0 = ctx.R0 + 196;
                                    ctx.R0 = Read8(ctx.R0, 3506688259U);
                                    // A byte of exactly 6 at R6+196, the same byte tested by the
                                    // EndReflectClassStatus group, adds the signed halfword at
                                    // 0x80F4FC0 to the threshold. Any other value adds nothing.
                                    res = ctx.R0 - 6; ctx.Z = res == 0;
                                    if (!ctx.Z) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 2 + ROMFetch(1, 1, 2, 0, 2);
                                        ctx.R0 = 0x80F4FC0;
                                        ctx.R1 = 0;
                                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 473439288U);
                                        ctx.R4 = ctx.R4 + ctx.R0;
                                    }
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                    ctx.C = res < lhs;
                                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                    ctx.R0 = res;
                                    // AbilityIsActive receives the entity in R0 and 3 in R1. Only
                                    // when its low byte is nonzero is GetApparentWeather called at
                                    // all.
                                    res = 0x3; ctx.N = res >> 31 == 1; ctx.Z = res == 0;
                                    ctx.R1 = res;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8074BE3;
                                    Funcs.AbilityIsActive(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8074BE2))
                                        return;
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                                        lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                        ctx.N = res >> 31 == 1;
                                        ctx.Z = res == 0;
                                        ctx.C = res < lhs;
                                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                        ctx.R0 = res;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8074BEF;
                                        // GetApparentWeather receives the entity. Its result is
                                        // cut to the low byte, and only the value 4 adds the
                                        // signed halfword at 0x80F4FC2 to the threshold.
                                        Funcs.GetApparentWeather(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8074BEE))
                                            return;
                                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        ctx.R0 = ctx.R0 >> 24;
                                        res = ctx.R0 - 4; ctx.Z = res == 0;
                                        if (!ctx.Z) {
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += 2 + ROMFetch(1, 1, 2, 0, 2);
                                            ctx.R0 = 0x80F4FC2;
                                            ctx.R2 = 0;
                                            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 553263354U);
                                            ctx.R4 = ctx.R4 + ctx.R0;
                                        }
                                    }
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    // Clamps the threshold from above: 0xFA << 1 is 500, and a
                                    // value above 500 is replaced by 500. The Z or N != V test is
                                    // signed less-or-equal, so a sum that went negative through
                                    // the additions keeps its value here and is handled by the
                                    // lower clamp.
                                    ctx.R0 = 0xFA;
                                    ctx.R0 = ctx.R0 << 1;
                                    lhs = ctx.R4; rhs = ctx.R0; res = lhs - rhs;
                                    ctx.N = res >> 31 == 1;
                                    ctx.Z = res == 0;
                                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R4 = ctx.R0;
                                    }
                                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                                    // Any threshold of 29 or less, including zero or a negative
                                    // sum, is raised to 30. For example 20 becomes 30, and 600
                                    // became 500 above. The loop below subtracts the threshold
                                    // each pass, so without this floor a threshold of zero or less
                                    // could never bring the accumulator below it.
                                    lhs = ctx.R4; rhs = 0x1D; res = lhs - rhs;
                                    ctx.N = res >> 31 == 1;
                                    ctx.Z = res == 0;
                                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R4 = 0x1E;
                                    }
                                    Cycles += 3 + ROMFetch(4, 1, 3, 1, 2);
                                    // 0xFC << 1 is 504, so R1 points at a halfword accumulator at
                                    // R6+504. The halfword at R6+16 is added to it on every call
                                    // that reaches this point, and the sum is stored back
                                    // truncated to 16 bits.
                                    ctx.R3 = 0xFC;
                                    ctx.R3 = ctx.R3 << 1;
                                    ctx.R1 = ctx.R6 + ctx.R3;
                                    ctx.R0 = Halfword(ctx.R6 + 16, 411048064U);
                                    ctx.R2 = Halfword(ctx.R1, 2148040712U);
                                    ctx.R0 = ctx.R0 + ctx.R2;
                                    Write16(ctx.R1, (ushort)ctx.R0);
                                    ctx.R3 = 0;
                                    // The accumulator is re-read as signed. A stored value above
                                    // 0x7FFF therefore counts as negative and adds nothing on this
                                    // call.
                                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 3674856201U);
                                    lhs = ctx.R0; rhs = ctx.R4; res = lhs - rhs;
                                    ctx.N = res >> 31 == 1;
                                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                    // The N != V test is signed less-than. If the accumulator is
                                    // below the threshold, nothing changes; otherwise the loop
                                    // runs until it is. Example: R6+16 = 100, accumulator 80,
                                    // threshold 60 gives 180, then 120, 60 and 0, adding 3 to
                                    // R6+14 and leaving 0.
                                    if (ctx.N != ctx.V) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        while (true) {
                                            // The scheduler is checked on every pass because the
                                            // pass count depends on data. Each pass adds one to
                                            // the halfword at R6+14 and subtracts the threshold
                                            // from the accumulator, both stored as 16 bits, and
                                            // the signed re-read decides whether another pass is
                                            // needed.
                                            Cycles += 3 + ROMFetch(1, 2, 4, 1, 2);
                                            if (Cycles >= NextEvent) HandleEvents(ctx);
                                            ctx.R0 = Halfword(ctx.R6 + 14, 2180022768U);
                                            ctx.R0 = ctx.R0 + 1;
                                            Write16(ctx.R6 + 14, (ushort)ctx.R0);
                                            ctx.R0 = Halfword(ctx.R1, 2148040712U);
                                            ctx.R0 = ctx.R0 - ctx.R4;
                                            Write16(ctx.R1, (ushort)ctx.R0);
                                            ctx.R2 = 0;
                                            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3673545461U);
                                            lhs = ctx.R0; rhs = ctx.R4; res = lhs - rhs;
                                            ctx.N = res >> 31 == 1;
                                            ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                            if (ctx.N != ctx.V)
                                                break;
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                    Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
                                    ctx.R3 = 0xE;
                                    // After the loop, the halfword at R6+14 is capped at the one
                                    // at R6+16. The compare is signed. When +14 is at least +16,
                                    // it is overwritten with the value at +16, so a value already
                                    // equal is rewritten unchanged and one above is pulled down.
                                    ctx.R1 = SignedHalfword(ctx.R6 + ctx.R3, 588260112U);
                                    ctx.R2 = Halfword(ctx.R6 + 16, 1592811248U);
                                    ctx.R3 = 0x10;
                                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R3, 3674266368U);
                                    lhs = ctx.R1; rhs = ctx.R0; res = lhs - rhs;
                                    ctx.N = res >> 31 == 1;
                                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                    if (ctx.N != ctx.V) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += ROMFetch(0, 1, 0, 0, 0);
                                        Write16(ctx.R6 + 14, (ushort)ctx.R2);
                                    }
                                }
                            }
                        }
                    }
                    // The status section runs whether or not regeneration happened. Each group
                    // follows one shape: a nonzero flag byte sends the address of a counter byte
                    // to sub_80838EC, the counter is re-read, and a counter that reads zero calls
                    // the group's end routine with the entity.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 168;
                    ctx.R0 = Read8(ctx.R0, 3490566157U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // For this group the counter is the byte right after the flag, at R6+169.
                        // R4 holds its address across the call so the byte can be re-read
                        // afterward without recomputing it.
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 169;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074C5D;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074C5C))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // A counter that now reads zero ends the status: EndSleepClassStatus
                        // receives the entity in both R0 and R1, and 1 in both R2 and R3. A
                        // counter that is still nonzero leaves the status in place for a later
                        // call.
                        ctx.R0 = Read8(ctx.R4, 3506819333U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            ctx.R2 = 0x1;
                            res = 0x1; ctx.N = res >> 31 == 1; ctx.Z = res == 0;
                            ctx.R3 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074C6F;
                            Funcs.EndSleepClassStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074C6E))
                                return;
                        }
                    }
                    // Every group is followed by a fresh EntityIsValid check on R7 and an
                    // IsFloorOver check. Later groups therefore run only while the entity is still
                    // valid and the floor is not over, and either failure breaks straight to the
                    // epilogue.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074C75;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074C74))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074C81;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074C80))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag at R6+172 is the same byte whose values 2 and 3 blocked
                    // regeneration above, and its counter is the byte at R6+173.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 172;
                    ctx.R0 = Read8(ctx.R0, 3490435083U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 173;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074C9D;
                        // sub_80838EC receives the counter address R6+173 in R0. The flag byte at
                        // R6+172 is not re-read after the call; only the counter decides whether
                        // the end routine runs.
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074C9C))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506688259U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // EndBurnClassStatus receives the entity in R0 and, through the
                            // flag-setting ADD, in R1. Nothing from its result is used, because
                            // the next step reloads R0 from R7.
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074CAB;
                            Funcs.EndBurnClassStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074CAA))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074CB1;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074CB0))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074CBD;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074CBC))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag sits at R6+176, but its counter lies further on at
                    // R6+184 rather than in the next byte, unlike the groups before it.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 176;
                    ctx.R0 = Read8(ctx.R0, 3490435083U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 184;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074CD9;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074CD8))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506688259U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // EndFrozenClassStatus is called with the entity in R0 and R1, the
                            // same argument shape as the burn group.
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074CE7;
                            Funcs.EndFrozenClassStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074CE6))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074CED;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074CEC))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074CF9;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074CF8))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag is at R6+188 and the counter at R6+189. A counter
                    // reaching zero calls EndCringeClassStatus with the entity in R0 and R1.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 188;
                    ctx.R0 = Read8(ctx.R0, 3490435083U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 189;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074D15;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074D14))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506688259U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074D23;
                            Funcs.EndCringeClassStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074D22))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074D29;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074D28))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074D35;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074D34))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag at R6+196 is the byte whose value 6 raised the
                    // regeneration threshold, and its counter is at R6+197. A zero counter calls
                    // EndReflectClassStatus.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 196;
                    ctx.R0 = Read8(ctx.R0, 3490435083U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 197;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074D51;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074D50))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506688259U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074D5F;
                            Funcs.EndReflectClassStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074D5E))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074D65;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074D64))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074D71;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074D70))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag is at R6+200 and the counter three bytes on, at R6+203.
                    // sub_80838EC receives that counter address.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 200;
                    ctx.R0 = Read8(ctx.R0, 3490500620U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 203;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074D8D;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074D8C))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506753796U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // EndCurseClassStatus receives the entity in R0 and R1 and zero in R2.
                            // R3 is not set here, so it holds whatever the preceding code left in
                            // it.
                            Cycles += ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            res = 0U; ctx.N = res >> 31 == 1; ctx.Z = res == 0;
                            ctx.R2 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074D9D;
                            Funcs.EndCurseClassStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074D9C))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074DA3;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074DA2))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074DAF;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074DAE))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag is at R6+208 and its counter further on at R6+217. A
                    // zero counter calls EndLeechSeedClassStatus with the entity in R0 and R1.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 208;
                    ctx.R0 = Read8(ctx.R0, 3490435083U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 217;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074DCB;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074DCA))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506688259U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074DD9;
                            Funcs.EndLeechSeedClassStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074DD8))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074DDF;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074DDE))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074DEB;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074DEA))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag is at R6+220 and the counter at R6+221. A zero counter
                    // calls SendMoveEndMessage with the entity in R0 and R1.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 220;
                    ctx.R0 = Read8(ctx.R0, 3490435083U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 221;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074E07;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074E06))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506688259U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074E15;
                            Funcs.SendMoveEndMessage(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074E14))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074E1B;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074E1A))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074E27;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074E26))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag is at R6+228 and the counter at R6+229. A zero counter
                    // calls SendTransformEndMessage with the entity in R0 and R1.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 228;
                    ctx.R0 = Read8(ctx.R0, 3490435083U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 229;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074E43;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074E42))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506688259U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074E51;
                            Funcs.SendTransformEndMessage(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074E50))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074E57;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074E56))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074E63;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074E62))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Next group: the flag is at R6+232 and the counter at R6+233. A zero counter
                    // calls SendEyesightEndMessage with the entity in R0 and R1.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 232;
                    ctx.R0 = Read8(ctx.R0, 3490435083U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 233;
                        lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074E7F;
                        Funcs.sub_80838EC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074E7E))
                            return;
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3506688259U);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R1 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074E8D;
                            Funcs.SendEyesightEndMessage(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074E8C))
                                return;
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074E93;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074E92))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8074E9F;
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8074E9E))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                    ctx.N = res >> 31 == 1;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                    // From here on, a nonzero IsFloorOver result no longer breaks. Instead, the
                    // remaining work is nested under the zero case. Since nothing follows that
                    // branch except the epilogue, the effect is the same as the earlier breaks.
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R6;
                        // Next group: the flag is at R6+236 and the counter at R6+237. A zero
                        // counter calls SendMuzzledEndMessage with the entity in R0 and R1.
                        ctx.R0 = ctx.R0 + 236;
                        ctx.R0 = Read8(ctx.R0, 3490435083U);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(5, 0, 0, 0, 0);
                            ctx.R4 = ctx.R6;
                            ctx.R4 = ctx.R4 + 237;
                            lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                            ctx.R0 = res;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074EB9;
                            Funcs.sub_80838EC(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074EB8))
                                return;
                            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Read8(ctx.R4, 3506688259U);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R7;
                                lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                ctx.N = res >> 31 == 1;
                                ctx.Z = res == 0;
                                ctx.C = res < lhs;
                                ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                ctx.R1 = res;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8074EC7;
                                Funcs.SendMuzzledEndMessage(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8074EC6))
                                    return;
                            }
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                        ctx.R0 = res;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8074ECD;
                        // This re-check also nests the remaining work inside its passing branches
                        // rather than breaking out. A zero EntityIsValid result, or a nonzero
                        // IsFloorOver result, goes directly to the epilogue.
                        Funcs.EntityIsValid(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8074ECC))
                            return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                        ctx.N = res >> 31 == 1;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8074ED7;
                            Funcs.IsFloorOver(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8074ED6))
                                return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            lhs = ctx.R0; rhs = 0U; res = lhs - rhs;
                            ctx.N = res >> 31 == 1;
                            ctx.Z = res == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                // Here one byte, at R6+250, serves as both flag and counter. Its
                                // address goes to sub_80838EC and is re-read through R4, and only
                                // a drop from nonzero to zero produces a message.
                                ctx.R4 = ctx.R6;
                                ctx.R4 = ctx.R4 + 250;
                                ctx.R0 = Read8(ctx.R4, 3491287064U);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    lhs = ctx.R4; rhs = 0U; res = lhs + rhs;
                                    ctx.N = res >> 31 == 1;
                                    ctx.Z = res == 0;
                                    ctx.C = res < lhs;
                                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                    ctx.R0 = res;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8074EED;
                                    Funcs.sub_80838EC(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8074EEC))
                                        return;
                                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Read8(ctx.R4, 3507671314U);
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                                        // Fills message placeholders before logging. R0 is the
                                        // fixed address 0x202DF98, R1 is the entity and R2 is zero
                                        // for SubstitutePlaceholderStringTags.
                                        ctx.R0 = 0x202DF98;
                                        lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                        ctx.C = res < lhs;
                                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                        ctx.R1 = res;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                                        res = 0U; ctx.N = res >> 31 == 1; ctx.Z = res == 0;
                                        ctx.R2 = res;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8074F0F;
                                        Funcs.SubstitutePlaceholderStringTags(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8074F0E))
                                            return;
                                        Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                                        // The message id is the word loaded from 0x8100740.
                                        // LogMessageByIdWithPopupCheckUser_Async receives the
                                        // entity in R0 and that id in R1.
                                        ctx.R0 = 0x8100740;
                                        ctx.R1 = Word(ctx.R0, 4158519261U);
                                        lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                        ctx.N = res >> 31 == 1;
                                        ctx.Z = res == 0;
                                        ctx.C = res < lhs;
                                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                        ctx.R0 = res;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8074F19;
                                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8074F18))
                                            return;
                                    }
                                }
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // R8 becomes a flag that is set when any byte handled in the loop
                                // below drops to zero. It starts at zero, and R5 is the loop
                                // index, also starting at zero.
                                ctx.R0 = 0x0;
                                ctx.R8 = ctx.R0;
                                ctx.R5 = 0x0;
                                // The body runs for R5 = 0 through 4, five passes, because the
                                // exit test after the increment is signed greater than 4. Each
                                // pass handles the byte at R6+269+R5 and then the byte at
                                // R6+264+R5, so the ten bytes from R6+264 to R6+273 are covered.
                                while (true) {
                                    Cycles += 2 + ROMFetch(3, 1, 2, 0, 2);
                                    if (Cycles >= NextEvent) HandleEvents(ctx);
                                    ctx.R1 = 0x10D;
                                    ctx.R0 = ctx.R6 + ctx.R1;
                                    // R4 keeps the byte's address for the re-read after the call.
                                    // R0 is recomputed from R5 + R1, which relies on R1 still
                                    // holding 0x10D after the Read8.
                                    ctx.R4 = ctx.R0 + ctx.R5;
                                    ctx.R0 = Read8(ctx.R4, 3490238472U);
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R5 + ctx.R1;
                                        lhs = ctx.R6; rhs = ctx.R0; res = lhs + rhs;
                                        ctx.N = res >> 31 == 1;
                                        ctx.Z = res == 0;
                                        ctx.C = res < lhs;
                                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                        ctx.R0 = res;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8074F33;
                                        Funcs.sub_80838EC(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8074F32))
                                            return;
                                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                        // A byte that was nonzero before the call and reads zero
                                        // after it sets R8 to 1. A byte that was already zero is
                                        // skipped without a call and does not set the flag.
                                        ctx.R0 = Read8(ctx.R4, 3506557185U);
                                        ctx.Z = ctx.R0 == 0;
                                        if (!ctx.Z) {
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                                            ctx.R2 = 0x1;
                                            ctx.R8 = ctx.R2;
                                        }
                                    }
                                    Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                                    // 0x84 << 1 is 264, the start of the second run of five bytes.
                                    // It is handled the same way, and a drop to zero here also
                                    // sets R8, this time through R0.
                                    ctx.R3 = 0x84;
                                    ctx.R3 = ctx.R3 << 1;
                                    ctx.R0 = ctx.R6 + ctx.R3;
                                    ctx.R4 = ctx.R0 + ctx.R5;
                                    ctx.R0 = Read8(ctx.R4, 3490238472U);
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R5 + ctx.R3;
                                        lhs = ctx.R6; rhs = ctx.R0; res = lhs + rhs;
                                        ctx.N = res >> 31 == 1;
                                        ctx.Z = res == 0;
                                        ctx.C = res < lhs;
                                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                        ctx.R0 = res;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8074F53;
                                        Funcs.sub_80838EC(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8074F52))
                                            return;
                                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Read8(ctx.R4, 3506557185U);
                                        ctx.Z = ctx.R0 == 0;
                                        if (!ctx.Z) {
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                                            ctx.R0 = 0x1;
                                            ctx.R8 = ctx.R0;
                                        }
                                    }
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    // Advances the index. With R5 = 4 the increment gives 5, which
                                    // is greater than 4, so the loop ends after the fifth pass.
                                    ctx.R5 = ctx.R5 + 0x1;
                                    lhs = ctx.R5; rhs = 0x4; res = lhs - rhs;
                                    ctx.N = res >> 31 == 1;
                                    ctx.Z = res == 0;
                                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                    if (!ctx.Z && ctx.N == ctx.V)
                                        break;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // If none of the ten bytes dropped to zero, R8 is still zero and
                                // no speed-stage check runs. The body then ends.
                                ctx.R1 = ctx.R8;
                                lhs = ctx.R1; rhs = 0U; res = lhs - rhs;
                                ctx.N = res >> 31 == 1;
                                ctx.Z = res == 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                                    // R4 takes the word at offset 0x82 << 1 = 260 of the block at
                                    // entity+112. It is read before CalcSpeedStage is called, so
                                    // it holds the stored value as it stood before that call.
                                    ctx.R0 = Word(ctx.R7 + 112, 5374034U);
                                    ctx.R2 = 0x82;
                                    ctx.R2 = ctx.R2 << 1;
                                    ctx.R0 = ctx.R0 + ctx.R2;
                                    ctx.R4 = Word(ctx.R0, 4160485371U);
                                    lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                    ctx.N = res >> 31 == 1;
                                    ctx.Z = res == 0;
                                    ctx.C = res < lhs;
                                    ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                    ctx.R0 = res;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8074F79;
                                    Funcs.CalcSpeedStage(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8074F78))
                                        return;
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    // R5 keeps CalcSpeedStage's result. A message is produced only
                                    // when this result differs from the word read into R4; an
                                    // equal value ends the body silently.
                                    ctx.R5 = ctx.R0;
                                    lhs = ctx.R4; rhs = ctx.R5; res = lhs - rhs;
                                    ctx.N = res >> 31 == 1;
                                    ctx.Z = res == 0;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) >> 31) == 1;
                                    if (ctx.Z) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                                        // Placeholders are filled the same way as for the earlier
                                        // message: the fixed address 0x202DF98 in R0, the entity
                                        // in R1 and zero in R2.
                                        ctx.R0 = 0x202DF98;
                                        lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                        ctx.C = res < lhs;
                                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                        ctx.R1 = res;
                                        res = 0U; ctx.N = res >> 31 == 1; ctx.Z = res == 0;
                                        ctx.R2 = res;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8074F89;
                                        Funcs.SubstitutePlaceholderStringTags(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8074F88))
                                            return;
                                        Cycles += 2 + ROMFetch(4, 1, 2, 0, 2);
                                        // The message id comes from a table of words at 0x80FA124,
                                        // indexed by the new stage times four. For example, stage
                                        // 2 reads the word at 0x80FA12C, which is then logged for
                                        // the entity.
                                        ctx.R1 = 0x80FA124;
                                        ctx.R0 = ctx.R5 << 2;
                                        ctx.R0 = ctx.R0 + ctx.R1;
                                        ctx.R1 = Word(ctx.R0, 4158519261U);
                                        lhs = ctx.R7; rhs = 0U; res = lhs + rhs;
                                        ctx.N = res >> 31 == 1;
                                        ctx.Z = res == 0;
                                        ctx.C = res < lhs;
                                        ctx.V = (((lhs ^ res) & (rhs ^ res)) >> 31) == 1;
                                        ctx.R0 = res;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8074F97;
                                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8074F96))
                                            return;
                                    }
                                }
                            }
                        }
                    }
                } while (false);
                // The epilogue pops in the reverse order of the pushes: first the R8 slot, then
                // R4–R7 as a four-word burst, then the saved LR. Every exit from the do/while
                // above reaches this point with R13 at the same depth.
                Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
                R13 = ctx.R13;
                // The extra slot below the main frame is popped first and moved back into R8
                // through R3, undoing the copy made through R7 in the prologue.
                ctx.R3 = Read32(R13, 3169893616U);
                ctx.R13 = R13 + 4;
                ctx.R8 = ctx.R3;
                R13 = ctx.R13;
                ctx.R4 = Read32(R13, 1191200512U);
                ctx.R5 = Read32(R13 + 4, 1191200512U);
                ctx.R6 = Read32(R13 + 8, 1191200512U);
                ctx.R7 = Read32(R13 + 12, 1191200512U);
                // The four sequential loads of R4–R7 get the same burst refund on the cycle count
                // as the prologue's five-word store.
                Cycles -= SequentialSaving(R13, 4);
                ctx.R13 = R13 + 16;
                R13 = ctx.R13;
                // The saved return address is popped into R0, as a Thumb pop into a low register
                // does. R0 therefore ends up holding that address.
                ctx.R0 = Read32(R13, 121636672U);
                ctx.R13 = R13 + 4;
                var R14L = ctx.R0;
                // Bit 0 of the popped address selects Thumb or ARM state when charging the jump
                // cost.
                Cycles += JumpCycles(R14L, (R14L & 1) != 0);
                // An address that matches the one kept at entry means a plain C# return. Otherwise
                // an unsigned subtraction checks whether the target lies from 0x8074B56 up to
                // 0x8074FB0; a lower target such as 0x8074B50 wraps to 0xFFFFFFFA and fails that
                // test.
                if ((R14L & ~1U) != R14) {
                    if ((R14L & ~1U) - 0x8074B56 < 0x45A)
                        throw JumpError("TickStatusAndHealthRegen", 0x8074F9E, R14L);
                    // Any target outside this function's range is handed to IndirectJump with the
                    // full address, bit 0 included, so the state bit reaches the dispatcher.
                    IndirectJump(ctx, R14L);
                }
            }
        }
    }
}
