/*
 * Two routines that each take pointers in R0 and R1 to records holding signed 16-bit values at
 * offsets 0 and 2, and leave their result in R0 of the emulated CPU state in ctx.
 * GetDirectionTowardsPosition subtracts the R0 record's pair from the R1 record's pair, clamps
 * each difference to -1, 0 or 1, and uses the two to pick a word from a 3x3 table at 0x08115E94;
 * it returns 0 when both differences are zero. GetDistance subtracts the other way round and
 * returns the larger of the two absolute differences. Both push R4 and R14 on entry and add
 * per-block costs to Scheduler.Cycles. On exit both pop the saved link and jump only when it
 * differs from the entry R14.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void GetDirectionTowardsPosition(RecompContext ctx) {
                // popRet keeps the entry return address with bit 0 cleared, so the exit path can
                // tell a plain return from a saved link that was changed on the stack.
                uint popRet = ctx.R14 & ~1U;
                Scheduler.Cycles += 4 + ROMFetch(3, 1, 5, 0, 4);
                // Entry cost is charged before the push; if it reaches the next scheduled event,
                // pending events run first.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Full-descending push of 8 bytes: R4 at the lower address, R14 above it, matching
                // the pop order at exit.
                ctx.R13 -= 8;
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
                ctx.R2 = 0;
                // R2 becomes the halfword at R1+0 minus the one at R0+0. R4 is zeroed only to form
                // an offset here; its value is restored from the stack at exit.
                ctx.R3 = SignedHalfword(ctx.R1 + ctx.R2, 0x5F025F02);
                ctx.R4 = 0;
                ctx.R2 = SignedHalfword(ctx.R0 + ctx.R4, 0x23022302);
                ctx.R2 = ctx.R3 - ctx.R2;
                ctx.R3 = 2;
                // R1 is overwritten only after both loads from the R1 record, since it still holds
                // that record's address until here.
                ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 0x5F005F00);
                ctx.R4 = 2;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R4, 0x2A002A00);
                ctx.R1 = ctx.R1 - ctx.R0;
                // samePosition is set only when both differences are zero; R0 is then 0 and the
                // clamp and table lookup are skipped.
                bool samePosition = false;
                ctx.Z = ctx.R2 == 0;
                if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Reached only when the first difference is zero; the second difference is
                        // compared with zero.
                        uint op1 = ctx.R1; uint op2 = 0; uint t = op1 - op2;
                        ctx.Z = t == 0; ctx.C = op1 >= op2; ctx.V = (((op1 ^ op2) & (op1 ^ t)) >> 31) != 0; }
                    if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint r1 = 0;
                            ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0; ctx.R0 = r1;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                        samePosition = true;
                    }
                }
                // Clamps each difference into -1..1: values above 0 become 1, then values below -1
                // become -1. A difference of zero is still possible here on one axis.
                if (!samePosition) {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint op1 = ctx.R2; uint op2 = 0; uint t = unchecked(op1 - op2);
                        ctx.N = (t >> 31) != 0; ctx.Z = t == 0;
                        ctx.V = (((op1 ^ op2) & (op1 ^ t)) >> 31) != 0; }
                    // Signed "greater than zero" test (Z clear and N equal to V); zero and
                    // negative values keep their value.
                    if (ctx.Z || (ctx.N != ctx.V)) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 1;
                    }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint op1 = ctx.R1; uint op2 = 0; uint t = unchecked(op1 - op2);
                        ctx.N = (t >> 31) != 0; ctx.Z = t == 0;
                        ctx.V = (((op1 ^ op2) & (op1 ^ t)) >> 31) != 0; }
                    if (ctx.Z || (ctx.N != ctx.V)) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    // R0 = 0xFFFFFFFF, i.e. -1, the lower bound for both signed compares below.
                    ctx.R0 = unchecked(0u - ctx.R0);
                    {
                        uint op1 = ctx.R2; uint op2 = ctx.R0; uint t = unchecked(op1 - op2);
                        ctx.N = (t >> 31) != 0; ctx.Z = t == 0;
                        ctx.V = (((op1 ^ op2) & (op1 ^ t)) >> 31) != 0; }
                    // Keeps R2 when it is greater than -1; otherwise R2 takes -1 from R0.
                    if (!ctx.Z && (ctx.N == ctx.V)) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = ctx.R0;
                    }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint op1 = ctx.R1; uint op2 = ctx.R0; uint t = unchecked(op1 - op2);
                        ctx.N = (t >> 31) != 0; ctx.Z = t == 0;
                        ctx.V = (((op1 ^ op2) & (op1 ^ t)) >> 31) != 0; }
                    if (!ctx.Z && (ctx.N == ctx.V)) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                    }
                    Scheduler.Cycles += 2 + ROMFetch(7, 1, 1, 0, 2);
                    ctx.R3 = 0x08115E94;
                    // Adding 1 moves both clamped values to 0..2 so they index a 3x3 table.
                    ctx.R2 = unchecked(ctx.R2 + 1);
                    ctx.R1 = unchecked(ctx.R1 + 1);
                    // R0 = (R1*3 + R2)*4, a byte offset to one of nine 32-bit entries, row chosen
                    // by the second difference. Example: differences 5 and -3 clamp to 1 and -1,
                    // shift to 2 and 0, giving (0*3+2)*4 = 8, so the word at 0x08115E9C is
                    // returned. The centre entry at offset 16 is never read, because equal
                    // positions leave earlier.
                    ctx.R0 = ctx.R1;
                    ctx.R0 <<= 1;
                    ctx.R0 += ctx.R1;
                    ctx.R0 += ctx.R2;
                    ctx.R0 <<= 2;
                    {
                        uint op1 = ctx.R0; uint op2 = ctx.R3; uint t = op1 + op2;
                        ctx.N = (t >> 31) != 0; ctx.Z = t == 0; ctx.C = t < op1;
                        ctx.V = (((op1 ^ t) & (op2 ^ t)) >> 31) != 0; ctx.R0 = t; }
                    ctx.R0 = Word(ctx.R0, 0xBC02BC02);
                }
                // Pops R4 and then the saved link into R1; R1 is free here since the result is
                // already in R0.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = Memory.Read32(ctx.R13, 0x47084708);
                ctx.R13 += 4;
                ctx.R1 = Memory.Read32(ctx.R13, 0);
                ctx.R13 += 4;
                Scheduler.Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // A saved link equal to the entry R14 is a normal return; any other target goes
                // through IndirectJump, except targets in 0x080983DA–0x08098433, which throw a
                // JumpError.
                if ((ctx.R1 & ~1U) != popRet) {
                    if ((ctx.R1 & ~1U) >= 0x080983DA && (ctx.R1 & ~1U) <= 0x08098433) throw Recomp.JumpError("GetDirectionTowardsPosition", 0x0809842C, ctx.R1);
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            public static void GetDistance(RecompContext ctx) {
                uint popRet = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + ROMFetch(4, 1, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R13 -= 8;
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
                // The pointers move to R3 and R4 so R0 and R1 can take loaded values; the R0
                // record's value is the minuend here, the reverse of GetDirectionTowardsPosition.
                ctx.R3 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R0 = 0;
                ctx.R1 = SignedHalfword(ctx.R3 + ctx.R0, 0x5EA05EA0);
                ctx.R2 = 0;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 0x2A002A00);
                ctx.R2 = ctx.R1 - ctx.R0;
                {
                    uint op1_r1_20 = ctx.R2; uint op2_r1_20 = 0; uint r1_r1_20 = op1_r1_20 - op2_r1_20;
                    ctx.N = (r1_r1_20 >> 31) != 0; ctx.V = (((op1_r1_20 ^ op2_r1_20) & (op1_r1_20 ^ r1_r1_20)) >> 31) != 0; }
                // Absolute value: a negative difference (N differing from V after the compare with
                // 0) is negated. A difference of two 16-bit values can't reach 0x80000000, so
                // negation never overflows.
                if (ctx.N == ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = unchecked(0u - ctx.R2);
                }
                Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                ctx.R0 = 2;
                ctx.R1 = SignedHalfword(ctx.R3 + ctx.R0, 0x5EE05EE0);
                ctx.R3 = 2;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R3, 0x28002800);
                // Same absolute-difference step for the values at offset 2.
                ctx.R0 = ctx.R1 - ctx.R0;
                {
                    uint op1_r1_44 = ctx.R0; uint op2_r1_44 = 0; uint r1_r1_44 = op1_r1_44 - op2_r1_44;
                    ctx.N = (r1_r1_44 >> 31) != 0; ctx.V = (((op1_r1_44 ^ op2_r1_44) & (op1_r1_44 ^ r1_r1_44)) >> 31) != 0; }
                if (ctx.N == ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = unchecked(0u - ctx.R0);
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compares the second absolute difference with the first: if it is greater or
                    // equal R0 keeps it, otherwise R0 takes the first, so R0 ends as the larger.
                    // Example: R0 points to (3, 9), R1 to (10, 4): differences -7 and 5 give 7 and
                    // 5, result 7.
                    uint op1_r1_49 = ctx.R0; uint op2_r1_49 = ctx.R2; uint r1_r1_49 = unchecked(op1_r1_49 - op2_r1_49);
                    ctx.N = (r1_r1_49 >> 31) != 0; ctx.Z = r1_r1_49 == 0;
                    ctx.C = op1_r1_49 >= op2_r1_49; ctx.V = (((op1_r1_49 ^ op2_r1_49) & (op1_r1_49 ^ r1_r1_49)) >> 31) != 0; }
                if (ctx.N == ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    { uint op1_r1_52 = ctx.R2; uint op2_r1_52 = 0; uint r1_r1_52 = op1_r1_52 + op2_r1_52;
                        ctx.N = (r1_r1_52 >> 31) != 0; ctx.Z = r1_r1_52 == 0; ctx.C = r1_r1_52 < op1_r1_52;
                        ctx.V = (((op1_r1_52 ^ r1_r1_52) & (op2_r1_52 ^ r1_r1_52)) >> 31) != 0; ctx.R0 = r1_r1_52; } }
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = Memory.Read32(ctx.R13, 0x47084708);
                ctx.R13 += 4;
                ctx.R1 = Memory.Read32(ctx.R13, 0);
                ctx.R13 += 4;
                Scheduler.Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // Same exit rule as above, with 0x08098436–0x08098465 as the range that throws
                // instead of jumping.
                if ((ctx.R1 & ~1U) != popRet) {
                    if ((ctx.R1 & ~1U) >= 0x08098436 && (ctx.R1 & ~1U) <= 0x08098465) throw Recomp.JumpError("GetDistance", 0x08098464, ctx.R1);
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
