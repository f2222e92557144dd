/*
 * Evaluates several yes/no conditions on a record whose base is the value Word yields for R0 +
 * 112, working on the shared emulated register context, memory and cycle counter. Each routine
 * saves the link register on the emulated stack and compares bytes at fixed offsets of that base
 * against constants. CheckVariousConditions and CannotAttack also call other routines and count
 * only the low byte of each result. A routine returns 1 in R0 as soon as one test matches and 0
 * otherwise. Every routine charges cycles for the path it takes and runs pending events on entry,
 * before it touches memory.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 in R0 when any test hits and 0 otherwise, keeping the argument in R4 so it
        /// survives the calls. Tests run in this order: byte +164 equal to 1; byte +64 equal to 74
        /// or 71; ShouldMonsterRunAway, but only when byte +7 is zero; then CheckVariousStatuses2,
        /// CheckVariousStatuses and IsChargingAnyTwoTurnMove. The first nonzero low byte stops the
        /// chain.
        /// </summary>
        public static void CheckVariousConditions(RecompContext ctx) {
            // Captured before any call overwrites R14; bit 0 is cleared so it can be compared with
            // the popped target after the same bit is masked.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 1, 3, 0, 2);
            // The entry block's cost is charged first, and once the counter reaches NextEvent the
            // pending events run before the body goes on.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the link register as two words below SP, R4 at the lower address, so
            // the epilogue can pop them in that order.
            uint sp = ctx.R13;
            Write32(sp - 8u, ctx.R4);
            Write32(sp - 4u, ctx.R14);
            // Credits back SequentialSaving for the two consecutive stores starting at sp - 8.
            Cycles -= SequentialSaving(sp - 8u, 2);
            // SP is lowered only after both stores; the epilogue raises it by 4 twice, which
            // leaves it as it was on entry.
            ctx.R13 = sp - 8u;
            ctx.R4 = ctx.R0;
            // R1 keeps this base for the byte tests below; before each call R0 is reloaded from R4
            // instead.
            ctx.R1 = Word(ctx.R4 + 112u, 816066724u);
            ctx.R0 = ctx.R1;
            ctx.R0 += 164u;
            ctx.R0 = Read8(ctx.R0, 3492466730u);
            {
            uint __v = ctx.R0;
            // Only Z decides the branch; C and V are set as a compare with 1 would leave them,
            // e.g. a byte of 0 gives Z false and C false.
            ctx.Z = (__v - 1u) == 0;
            ctx.C = __v >= 1u;
            ctx.V = (int)((__v ^ 1u) & (__v ^ (__v - 1u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679630;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R1;
            ctx.R0 += 64u;
            ctx.R0 = Read8(ctx.R0, 3489779713u);
            {
            uint __v = ctx.R0;
            // Only Z is recorded for the compare with 74; the other flags keep their earlier
            // values.
            ctx.Z = (__v - 74u) == 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679638;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 71u) == 0;
            }
            // Any value other than 71 or 74 takes the path that loads 0, so byte +64 leads to an
            // early 1 only for those two values.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679634;
            }
            L_134679638:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R0 = 1 is a temporary flag that the shared zero test below turns into an early
            // return of 1.
            ctx.R0 = 1u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_134679636;
            L_134679634:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
            L_134679636:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            // Comparing against zero always leaves C set and V clear, because v >= 0 holds for
            // every uint and (v ^ 0) & (v ^ v) is 0.
            ctx.Z = (__v - 0u) == 0;
            ctx.C = __v >= 0u;
            ctx.V = (int)((__v ^ 0u) & (__v ^ (__v - 0u))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679630;
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Byte +7 of the base; a nonzero value skips the ShouldMonsterRunAway call and goes
            // straight to the CheckVariousStatuses2 test.
            ctx.R0 = Read8(ctx.R1 + 7u, 3506819333u);
            {
            uint __v = ctx.R0;
            ctx.Z = __v == 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679706;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
            // Copies R4 into R0 as the argument; adding 0 cannot carry or overflow, so C and V end
            // false while N and Z follow R4.
            uint __v = ctx.R4;
            uint __r = __v + 0u;
            ctx.N = (int)__r < 0;
            ctx.Z = __r == 0;
            ctx.C = __r < __v;
            ctx.V = (int)((__v ^ __r) & (0u ^ __r)) < 0;
            ctx.R0 = __r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link value has bit 0 set, and the resume address passed afterwards is the same
            // value with it cleared, e.g. 134679701 & ~1 = 134679700.
            ctx.R14 = 134679701u;
            Funcs.ShouldMonsterRunAway(ctx);
            // When an unwind is in progress and cannot resume here, the method returns at once
            // without popping R4 or the return address.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134679700u)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // The shift by 24 keeps only the low byte of the callee's result, so a result of 0x100
            // counts as false and 0x01 as true.
            ctx.R0 = ctx.R0 << 24;
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 0u) == 0;
            ctx.C = __v >= 0u;
            ctx.V = (int)((__v ^ 0u) & (__v ^ (__v - 0u))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679636_8_ah;
            }
            L_134679706:
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            {
            // Sets up CheckVariousStatuses2 with R0 = the saved argument and R1 = 0; the move of 0
            // then leaves N false and Z true.
            uint __v = ctx.R4;
            uint __r = __v + 0u;
            ctx.C = __r < __v;
            ctx.V = (int)((__v ^ __r) & (0u ^ __r)) < 0;
            ctx.R0 = __r;
            }
            {
            uint __v = 0u;
            ctx.N = (int)__v < 0;
            ctx.Z = __v == 0;
            ctx.R1 = __v;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134679715u;
            Funcs.CheckVariousStatuses2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134679714u)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 0u) == 0;
            ctx.C = __v >= 0u;
            ctx.V = (int)((__v ^ 0u) & (__v ^ (__v - 0u))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679638_41_th;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
            // CheckVariousStatuses gets only R0; R1 still holds what CheckVariousStatuses2 left
            // there, and the callee overwrites R1 before it reads it.
            uint __v = ctx.R4;
            uint __r = __v + 0u;
            ctx.N = (int)__r < 0;
            ctx.Z = __r == 0;
            ctx.C = __r < __v;
            ctx.V = (int)((__v ^ __r) & (0u ^ __r)) < 0;
            ctx.R0 = __r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134679727u;
            Funcs.CheckVariousStatuses(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134679726u)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 0u) == 0;
            ctx.C = __v >= 0u;
            ctx.V = (int)((__v ^ 0u) & (__v ^ (__v - 0u))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679642_81_it;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            {
            // Same argument setup as for CheckVariousStatuses2: R0 from R4 and R1 = 0.
            uint __v = ctx.R4;
            uint __r = __v + 0u;
            ctx.C = __r < __v;
            ctx.V = (int)((__v ^ __r) & (0u ^ __r)) < 0;
            ctx.R0 = __r;
            }
            {
            uint __v = 0u;
            ctx.N = (int)__v < 0;
            ctx.Z = __v == 0;
            ctx.R1 = __v;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134679741u;
            Funcs.IsChargingAnyTwoTurnMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134679740u)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 0u) == 0;
            ctx.C = __v >= 0u;
            ctx.V = (int)((__v ^ 0u) & (__v ^ (__v - 0u))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679640_120_is;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            // Every test failed, so the result is 0 and control skips the block that loads 1.
            uint __v = 0u;
            ctx.N = (int)__v < 0;
            ctx.Z = __v == 0;
            ctx.R0 = __v;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_134679646_129_iA;
            // Every early hit, from the byte tests and from the three calls, lands on these labels
            // and loads 1 into R0, with N and Z set from 1.
            L_134679630:
            L_134679636_8_ah:
            L_134679638_41_th:
            L_134679642_81_it:
            L_134679640_120_is:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            {
            uint __v = 1u;
            ctx.N = (int)__v < 0;
            ctx.Z = __v == 0;
            ctx.R0 = __v;
            }
            L_134679646_129_iA:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint sp_134679648 = ctx.R13;
            // Pops R4 first and then the saved return address into R1, undoing the push made at
            // entry.
            ctx.R4 = Read32(sp_134679648, 1191724808u);
            ctx.R13 = sp_134679648 + 4u;
            uint sp_134679648_4 = ctx.R13;
            ctx.R1 = Read32(sp_134679648_4, 0u);
            ctx.R13 = sp_134679648_4 + 4u;
            uint t = ctx.R1;
            // JumpCycles receives the target and whether its bit 0 is set.
            Cycles += JumpCycles(t, (t & 1u) != 0);
            // A target equal to the entry return address ends the method normally; any other value
            // taken from the stack is dispatched below.
            if ((t & ~1u) != returnAddress) {
                // The unsigned subtraction makes this true only for targets from 134679650 to
                // 134679757; lower addresses wrap to large values and fail it. Targets in that
                // window throw JumpError, and all others go to IndirectJump.
                if ((t & ~1u) - 134679650u < 108u) {
                    throw Recomp.JumpError("CheckVariousConditions", 134679756u, t);
                }
                Recomp.IndirectJump(ctx, t);
            }
        }

        /// <summary>
        /// Returns 1 in R0 when byte +168 of the base is neither 0 nor 2, when byte +176 is 1 or 6,
        /// or when byte +192 is 1, and 0 otherwise. It makes no calls, so only the link register is
        /// pushed.
        /// </summary>
        public static void CheckVariousStatuses(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 1, 2, 1, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp_134679764 = ctx.R13;
            Write32(sp_134679764 - 4u, ctx.R14);
            ctx.R13 = sp_134679764 - 4u;
            // R0 still holds the pointer argument here; after this line it is overwritten by the
            // byte reads.
            ctx.R1 = Word(ctx.R0 + 112u, 816328872u);
            ctx.R0 = ctx.R1;
            ctx.R0 += 168u;
            ctx.R0 = Read8(ctx.R0, 3489779713u);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 2u) == 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679788;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 0u) == 0;
            ctx.C = __v >= 0u;
            ctx.V = (int)((__v ^ 0u) & (__v ^ (__v - 0u))) < 0;
            }
            // Value 2 jumps straight to the +176 test, 0 falls into it, and any other value
            // returns 1; e.g. a byte of 5 returns 1 without reading +176.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679782;
            }
            L_134679788:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R1;
            ctx.R0 += 176u;
            ctx.R0 = Read8(ctx.R0, 3490238472u);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 1u) == 0;
            ctx.C = __v >= 1u;
            ctx.V = (int)((__v ^ 1u) & (__v ^ (__v - 1u))) < 0;
            }
            // Values 1 and 6 at +176 return 1; every other value goes on to the +192 test.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679782;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 6u) == 0;
            ctx.C = __v >= 6u;
            ctx.V = (int)((__v ^ 6u) & (__v ^ (__v - 6u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679782;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R1;
            ctx.R0 += 192u;
            ctx.R0 = Read8(ctx.R0, 3489779713u);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 1u) == 0;
            ctx.C = __v >= 1u;
            ctx.V = (int)((__v ^ 1u) & (__v ^ (__v - 1u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679782;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            // All three bytes passed, so the result is 0.
            uint __v = 0u;
            ctx.N = (int)__v < 0;
            ctx.Z = __v == 0;
            ctx.R0 = __v;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_134679790;
            L_134679782:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            {
            uint __v = 1u;
            ctx.N = (int)__v < 0;
            ctx.Z = __v == 0;
            ctx.R0 = __v;
            }
            L_134679790:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint sp_134679792 = ctx.R13;
            // Pops the saved link value into R1 and uses it as the jump target.
            ctx.R1 = Read32(sp_134679792, 3036722432u);
            ctx.R13 = sp_134679792 + 4u;
            uint t = ctx.R1;
            Cycles += JumpCycles(t, (t & 1u) != 0);
            if ((t & ~1u) != returnAddress) {
                // Targets from 134679762 to 134679811 throw JumpError; any other mismatched target
                // goes to IndirectJump.
                if ((t & ~1u) - 134679762u < 50u) {
                    throw Recomp.JumpError("CheckVariousStatuses", 134679810u, t);
                }
                Recomp.IndirectJump(ctx, t);
            }
        }

        /// <summary>
        /// Takes a pointer in R0 and a flag whose low byte is in R1. Returns 1 when that low byte
        /// is nonzero, when byte +168 of the base is not 0, 2 or 4, when +176 is 1, 3, 4 or 6, when
        /// +188 is 1, 3 or 7, when +172 is 4, or when ShouldMonsterRunAway returns a nonzero low
        /// byte; otherwise 0.
        /// </summary>
        public static void CannotAttack(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp_134679910 = ctx.R13;
            Write32(sp_134679910 - 4u, ctx.R14);
            ctx.R13 = sp_134679910 - 4u;
            // R0 is copied to R3 because R0 is reused for each byte read and must hold the pointer
            // again for ShouldMonsterRunAway.
            ctx.R3 = ctx.R0;
            // Keeps only the low byte of R1; e.g. 0x100 becomes 0 and the tests run, while 0x01
            // returns 1 at once.
            ctx.R1 <<= 24;
            // R2 holds the base for all four byte tests.
            ctx.R2 = Word(ctx.R3 + 112u, 3507015944u);
            {
            uint __v = ctx.R1;
            ctx.Z = __v == 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679924;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 += 168u;
            ctx.R0 = Read8(ctx.R0, 3489910787u);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 2u) == 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679918;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 4u) == 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679918;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 0u) == 0;
            ctx.C = __v >= 0u;
            ctx.V = (int)((__v ^ 0u) & (__v ^ (__v - 0u))) < 0;
            }
            // Values 2, 4 and 0 all reach the +176 test; any other value, e.g. 3, returns 1.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            L_134679918:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 += 176u;
            ctx.R0 = Read8(ctx.R0, 3491483675u);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 1u) == 0;
            ctx.C = __v >= 1u;
            ctx.V = (int)((__v ^ 1u) & (__v ^ (__v - 1u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 3u) == 0;
            ctx.C = __v >= 3u;
            ctx.V = (int)((__v ^ 3u) & (__v ^ (__v - 3u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 4u) == 0;
            ctx.C = __v >= 4u;
            ctx.V = (int)((__v ^ 4u) & (__v ^ (__v - 4u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 6u) == 0;
            ctx.C = __v >= 6u;
            ctx.V = (int)((__v ^ 6u) & (__v ^ (__v - 6u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 += 188u;
            // Byte +188 is read only after +176 has matched none of 1, 3, 4 and 6.
            ctx.R0 = Read8(ctx.R0, 3490762768u);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 1u) == 0;
            ctx.C = __v >= 1u;
            ctx.V = (int)((__v ^ 1u) & (__v ^ (__v - 1u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 3u) == 0;
            ctx.C = __v >= 3u;
            ctx.V = (int)((__v ^ 3u) & (__v ^ (__v - 3u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 7u) == 0;
            ctx.C = __v >= 7u;
            ctx.V = (int)((__v ^ 7u) & (__v ^ (__v - 7u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 += 172u;
            // Byte +172 is the last field checked, and only the value 4 hits.
            ctx.R0 = Read8(ctx.R0, 3490172935u);
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 4u) == 0;
            ctx.C = __v >= 4u;
            ctx.V = (int)((__v ^ 4u) & (__v ^ (__v - 4u))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
            // Passes the saved pointer in R0; adding 0 leaves C and V false.
            uint __v = ctx.R3;
            uint __r = __v + 0u;
            ctx.N = (int)__r < 0;
            ctx.Z = __r == 0;
            ctx.C = __r < __v;
            ctx.V = (int)((__v ^ __r) & (0u ^ __r)) < 0;
            ctx.R0 = __r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134679899u;
            Funcs.ShouldMonsterRunAway(ctx);
            // An unwind that cannot resume here returns at once, skipping the pop of the return
            // address.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134679898u)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the callee's result decides the outcome, as in the calls above.
            ctx.R0 = ctx.R0 << 24;
            {
            uint __v = ctx.R0;
            ctx.Z = (__v - 0u) == 0;
            ctx.C = __v >= 0u;
            ctx.V = (int)((__v ^ 0u) & (__v ^ (__v - 0u))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_134679920;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
            // No test matched, so the result is 0 and the block that loads 1 is skipped.
            uint __v = 0u;
            ctx.N = (int)__v < 0;
            ctx.Z = __v == 0;
            ctx.R0 = __v;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_134679926;
            // Both a nonzero flag byte and every matching byte or call result land here to load 1.
            L_134679920:
            L_134679924:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            {
            uint __v = 1u;
            ctx.N = (int)__v < 0;
            ctx.Z = __v == 0;
            ctx.R0 = __v;
            }
            L_134679926:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint sp_134679928 = ctx.R13;
            // Pops the saved link value into R1 and raises SP back to its entry value.
            ctx.R1 = Read32(sp_134679928, 0u);
            ctx.R13 = sp_134679928 + 4u;
            uint t = ctx.R1;
            Cycles += JumpCycles(t, (t & 1u) != 0);
            if ((t & ~1u) != returnAddress) {
                // Targets from 134679814 to 134679913 throw JumpError; any other mismatched target
                // goes to IndirectJump.
                if ((t & ~1u) - 134679814u < 100u) {
                    throw Recomp.JumpError("CannotAttack", 134679912u, t);
                }
                Recomp.IndirectJump(ctx, t);
            }
        }
    }

}
