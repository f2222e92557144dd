/*
 * Tries up to 40 random nearby tiles for the entity passed in R1 and, working directly on the
 * emulated registers and stack in ctx, moves it to the first candidate that sub_80705F0 accepts.
 * The main body pushes R4-R7, LR and the old R8-R10, runs the search, and on failure calls the
 * message routine and returns 0 in R0. On success it computes a per-frame step toward the chosen
 * tile and may slide the entity over 12 frames. It then hands off to LandOnTile, which acts on
 * whatever the tile's slot holds and may slide back, and then to SettleOnTile. The local functions
 * share ctx, the stack frame and returnAddress, and every normally finishing path ends in
 * PopAndReturn; when a callee unwinds without resuming here, each level returns at once and leaves
 * the frame pushed.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Result of LandOnTile: Unwound means a callee unwound and could not resume here, so the
        /// method must return at once; Settle sends control through SettleOnTile; Done skips it.
        /// Settle and Done both end with R0 = 1.
        /// </summary>
        enum SplashMoveStep { Unwound, Settle, Done }

        /// <summary>
        /// Keeps the incoming R0 in R8, the entity pointer from R1 in R6 and R2 in R10, and saves
        /// R3 at sp+0x24. R0 is 0 when no tile is accepted after 40 tries and 1 otherwise, except
        /// on unwinding, where it returns to the C# caller with registers not restored.
        /// </summary>
        public static void SplashMoveAction(RecompContext ctx) {
            // Return address with the Thumb bit cleared; PopAndReturn compares the popped target
            // against it to decide whether a plain C# return is enough.
            uint returnAddress = ctx.R14 & ~1u;
            // Cycle costs are charged per block through ROMFetch plus fixed amounts, and
            // SequentialSaving is subtracted after each multi-word push or pop.
            Scheduler.Cycles += 1 + ROMFetch(9, 3, 3, 2, 0);
            // Events are serviced at entry and again at the top of each loop, whenever the cycle
            // count has reached the scheduler's next event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            //PUSH {r4-r7, lr}
            uint stack = ctx.R13;
            // Five words go below the current stack pointer, lowest address first, so R4 sits at
            // the new top and the link register at frame+16; PopAndReturn reads them back in the
            // same order.
            uint frame = stack - 5 * 4;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 1*4, ctx.R5);
            Memory.Write32(frame + 2*4, ctx.R6);
            Memory.Write32(frame + 3*4, ctx.R7);
            Memory.Write32(frame + 4*4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(frame, 5);
            ctx.R13 = stack - 5 * 4;
            // R8-R10 are copied into R5-R7 and pushed as a second group; PopAndReturn pops that
            // group into R3-R5 and moves it back to R8-R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            //PUSH {r5-r7}
            stack = ctx.R13;
            frame = stack - 3 * 4;
            Memory.Write32(frame, ctx.R5);
            Memory.Write32(frame + 1*4, ctx.R6);
            Memory.Write32(frame + 2*4, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(frame, 3);
            ctx.R13 = stack - 3 * 4;
            // Reserves 0x30 bytes: sp+0 to sp+0x14 carry six stacked arguments for
            // sub_806F370_Async, sp+0x18 holds the packed candidate position, sp+0x1c is the
            // buffer for InitPokemonMove, sp+0x24 keeps the incoming R3, and sp+0x28 and sp+0x2c
            // hold the per-frame steps.
            ctx.R13 = ctx.R13 - 0x30;
            // The arguments move out of R0-R3 here because the method overwrites those registers
            // before every call below.
            ctx.R8 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R10 = ctx.R2;
            Memory.Write32(ctx.R13 + 0x24, ctx.R3);
            // The word at entity+4 holds the two halfwords (+4 and +6) that the search later
            // offsets; it seeds sp+0x18 so the slot holds a position before any candidate is
            // written.
            ctx.R0 = Loads.Word(ctx.R6 + 0x4, 472914992u);
            Memory.Write32(ctx.R13 + 0x18, ctx.R0);
            ctx.R0 = AddZero(ctx.R6);
            ctx.R1 = 0xa;
            ctx.R2 = SetNZ(0x8);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address plus one (Thumb bit set). After the call, if the
            // scheduler is unwinding and cannot resume at that address, the method returns
            // immediately; every call below follows the same pattern.
            ctx.R14 = 0x805A87Fu;
            Funcs.sub_806CDD4(ctx);
            if (IsUnwinding && !TryResumeAt(0x805A87Eu)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            // R5 counts attempts; it is only incremented after a candidate is rejected or skipped,
            // so an accepted tile leaves it below 40.
            ctx.R5 = 0x0;
            while (true) {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Each axis offset is DungeonRandInt(3) minus one; results 0, 1 and 2 give -1, 0
                // and +1.
                ctx.R0 = SetNZ(0x3);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805A887u;
                Funcs.DungeonRandInt(ctx);
                if (IsUnwinding && !TryResumeAt(0x805A886u)) return;
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = AddZero(ctx.R0);
                ctx.R0 = SetNZ(0x3);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805A88Fu;
                Funcs.DungeonRandInt(ctx);
                if (IsUnwinding && !TryResumeAt(0x805A88Eu)) return;
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                ctx.R4 = ctx.R4 - 0x1;
                ctx.R2 = ctx.R2 - 0x1;
                // Offsets of zero on both axes skip the check and still cost an attempt, so the
                // entity's own position is never tested as a candidate.
                bool bothZero = false;
                ctx.Z = ctx.R4 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        bothZero = true;
                    }
                }
                if (!bothZero) {
                    Scheduler.Cycles += 2 + ROMFetch(7, 1, 3, 0, 2);
                    // Builds the candidate: x plus dx, truncated to 16 bits, in the low half and y
                    // plus dy in the high half; for x=10, y=5, dx=-1, dy=+1 the packed word is
                    // 0x00060009. The halfword loads zero-extend, so x=0 with dx=-1 becomes
                    // 0xFFFF.
                    ctx.R0 = Loads.Halfword(ctx.R6 + 0x4, 67109888u);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R1 = Loads.Halfword(ctx.R6 + 0x6, 67699721u);
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = ctx.R1 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write32(ctx.R13 + 0x18, ctx.R0);
                    // sub_80705F0 gets the entity and a pointer to the candidate; a zero low byte
                    // in its result ends the search with that candidate left in sp+0x18, and any
                    // other value counts as a rejection.
                    ctx.R0 = AddZero(ctx.R6);
                    ctx.R1 = ctx.R13 + 0x18;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A8B7u;
                    Funcs.sub_80705F0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A8B6u)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The signed greater-than test on R5 - 39 breaks once R5 reaches 40, giving at
                // most 40 attempts; at R5 = 40 the difference is 1, Z is clear and N and V are
                // both clear.
                ctx.R5 = ctx.R5 + 1;
                uint attempts = ctx.R5;
                uint attemptsLeft = SubtractWithCarry(attempts, 39u);
                ctx.N = (int)attemptsLeft < 0;
                ctx.Z = attemptsLeft == 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R5 equal to 40 means every attempt failed; an accepted tile leaves R5 between 0 and
            // 39.
            ctx.Z = ctx.R5 - 40 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                // Failure path: the word at 0x80FEBDC goes in R2, with the caller's R0 and the
                // entity in R0 and R1, before the message routine runs and 0 is returned.
                ctx.R0 = 0x80FEBDCu;
                ctx.R2 = Loads.Word(ctx.R0, 472980529u);
                ctx.R0 = ctx.R8;
                ctx.R1 = AddZero(ctx.R6);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805A8D3u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x805A8D2u)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = SetNZ(0x0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                PopAndReturn();
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(10, 0, 2, 0, 2);
            ctx.R0 = ctx.R13 + 0x18;
            ctx.R2 = 0x0;
            // SignedHalfword sign-extends, so a stored 0xFFFF reads as -1.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 406853696u);
            // The x target is x*6144 plus 0xC00 (3072), built as ((x<<1)+x)<<11. Subtracting the
            // word at entity+0xC and dividing by 12 gives the per-frame step; for x=9 the target
            // is 58368, and with 55296 stored the step is 3072/12 = 256.
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 11;
            ctx.R3 = 0xc0;
            ctx.R3 = ctx.R3 << 4;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = Loads.Word(ctx.R6 + 0xc, 554443020u);
            ctx.R0 = SubtractWithCarry(ctx.R0, ctx.R1);
            ctx.R1 = SetNZ(0xc);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805A8F9u;
            Funcs.__divsi3(ctx);
            if (IsUnwinding && !TryResumeAt(0x805A8F8u)) return;
            Scheduler.Cycles += 2 + ROMFetch(9, 1, 3, 0, 2);
            Memory.Write32(ctx.R13 + 0x28, ctx.R0);
            ctx.R0 = ctx.R13 + 0x18;
            ctx.R2 = 0x2;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 406853696u);
            // Same for y, except the added constant is 0x1000 (4096) and the subtracted word is at
            // entity+0x10; the quotient is stored at sp+0x2c.
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 11;
            ctx.R3 = 0x80;
            ctx.R3 = ctx.R3 << 5;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = Loads.Word(ctx.R6 + 0x10, 554443020u);
            ctx.R0 = SubtractWithCarry(ctx.R0, ctx.R1);
            ctx.R1 = SetNZ(0xc);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805A917u;
            Funcs.__divsi3(ctx);
            if (IsUnwinding && !TryResumeAt(0x805A916u)) return;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            Memory.Write32(ctx.R13 + 0x2c, ctx.R0);
            // R9 keeps entity+4 for the later sub_803F428, sub_80706A4 and DiscoverMinimap calls.
            ctx.R4 = ctx.R6 + 0x4;
            ctx.R0 = AddZero(ctx.R4);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805A921u;
            Funcs.sub_803F428(ctx);
            if (IsUnwinding && !TryResumeAt(0x805A920u)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R9 = ctx.R4;
            CompareZero(ctx.R0);
            // The slide runs if sub_803F428 returns a nonzero low byte for entity+4 or, failing
            // that, for the candidate in sp+0x18; the loop is skipped only when both are zero.
            bool slide = true;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 0x18;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805A92Fu;
                Funcs.sub_803F428(ctx);
                if (IsUnwinding && !TryResumeAt(0x805A92Eu)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                CompareZero(ctx.R0);
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    slide = false;
                }
            }
            if (slide) {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // R5 counts down from 11 and the loop exits when it goes negative, so it runs 12
                // times. Each pass adds both steps through IncreaseEntityPixelPos and runs
                // DungeonRunFrameActions with 0x2c, so 12 steps cover the computed difference,
                // less what the truncating division dropped.
                ctx.R5 = 0xb;
                while (true) {
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R0 = AddZero(ctx.R6);
                    ctx.R1 = Loads.Word(ctx.R13 + 0x28, 4159371242u);
                    ctx.R2 = Loads.Word(ctx.R13 + 0x2c, 4247715118u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A941u;
                    Funcs.IncreaseEntityPixelPos(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A940u)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = SetNZ(0x2c);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A947u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A946u)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 - 0x1;
                    CompareZero(ctx.R5);
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // SettleOnTile returns false only on unwinding; Done and a completed Settle both reach
            // the return of 1.
            SplashMoveStep step = LandOnTile();
            if (step == SplashMoveStep.Unwound) return;
            if (step == SplashMoveStep.Settle && !SettleOnTile()) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = SetNZ(0x1);
            PopAndReturn();
            return;

            // Looks up the tile at the candidate through GetTileMut, with sign-extended x in R0
            // and y in R1, and keeps the word at tile+0x10 in R5 for the rest of this function.
            SplashMoveStep LandOnTile() {
                Scheduler.Cycles += 2 + ROMFetch(3, 0, 3, 0, 2);
                ctx.R0 = ctx.R13 + 0x18;
                ctx.R1 = 0x0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 570565122u);
                ctx.R4 = ctx.R13 + 0x18;
                ctx.R2 = SetNZ(0x2);
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4263181850u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805A95Du;
                Funcs.GetTileMut(ctx);
                if (IsUnwinding && !TryResumeAt(0x805A95Cu)) return SplashMoveStep.Unwound;
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R5 = Loads.Word(ctx.R0 + 0x10, 3497316468u);
                ctx.Z = ctx.R5 == 0;
                // A zero word calls sub_80694C0 with the entity, x, y and 0, then goes straight to
                // Settle.
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + ROMFetch(5, 0, 2, 0, 2);
                    ctx.R0 = ctx.R13 + 0x18;
                    ctx.R2 = 0x0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1591893730u);
                    ctx.R3 = 0x2;
                    // R4 still holds sp+0x18 from the earlier load, so R4+2 reads the candidate's
                    // y.
                    ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 587211520u);
                    ctx.R0 = AddZero(ctx.R6);
                    ctx.R3 = SetNZ(0x0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805AA5Fu;
                    Funcs.sub_80694C0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805AA5Eu)) return SplashMoveStep.Unwound;
                    return SplashMoveStep.Settle;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddZero(ctx.R5);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805A969u;
                Funcs.GetEntityType(ctx);
                if (IsUnwinding && !TryResumeAt(0x805A968u)) return SplashMoveStep.Unwound;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R7 keeps the type returned by GetEntityType; only type 1 takes the branch below,
                // and R7 becomes the fifth stacked argument there.
                ctx.R7 = ctx.R0;
                ctx.Z = ctx.R7 - 1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                    // sp+0x1c is filled by InitPokemonMove with 0x163 and then passed, with the
                    // slot's entity, to sub_80571F0.
                    ctx.R4 = ctx.R13 + 0x1c;
                    ctx.R1 = 0x163;
                    ctx.R0 = AddZero(ctx.R4);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A979u;
                    Funcs.InitPokemonMove(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A978u)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = AddZero(ctx.R4);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A981u;
                    Funcs.sub_80571F0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A980u)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R4 = ctx.R0 >> 24;
                    // R4 is the low byte of sub_80571F0's result; sub_806F370_Async runs only when
                    // it is zero, so every R4 word stored below is zero.
                    CompareZero(ctx.R4);
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                        ctx.R0 = ctx.R10;
                        ctx.R1 = Loads.Word(ctx.R13 + 0x24, 4265147960u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805A991u;
                        // Passes the incoming R2 (from R10) and R3 (saved at sp+0x24); the result
                        // is sign-extended from 16 bits before it becomes the third stacked
                        // argument.
                        Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
                        if (IsUnwinding && !TryResumeAt(0x805A990u)) return SplashMoveStep.Unwound;
                        Scheduler.Cycles += 2 + ROMFetch(7, 1, 2, 6, 2);
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = (uint)((int)ctx.R0 >> 16);
                        ctx.R1 = 0x80F4F82u;
                        ctx.R3 = 0x0;
                        // R2 gets the signed halfword at 0x80F4F82. The stacked arguments are 0,
                        // 0, the sign-extended result, 0, the type in R7 and 0; R0 is the caller's
                        // R0, R1 the slot's entity and R3 zero.
                        ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 2483131393u);
                        Memory.Write32(ctx.R13, ctx.R4);
                        Memory.Write32(ctx.R13 + 0x4, ctx.R4);
                        Memory.Write32(ctx.R13 + 0x8, ctx.R0);
                        Memory.Write32(ctx.R13 + 0xc, ctx.R4);
                        Memory.Write32(ctx.R13 + 0x10, ctx.R7);
                        Memory.Write32(ctx.R13 + 0x14, ctx.R4);
                        ctx.R0 = ctx.R8;
                        ctx.R1 = AddZero(ctx.R5);
                        ctx.R3 = SetNZ(0x0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805A9B1u;
                        Funcs.sub_806F370_Async(ctx);
                        if (IsUnwinding && !TryResumeAt(0x805A9B0u)) return SplashMoveStep.Unwound;
                    }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A9B5u;
                    // A nonzero low byte from IsFloorOver returns Done; otherwise R4 is zero again
                    // and serves as the zero stacked argument below.
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A9B4u)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R4 = ctx.R0 >> 24;
                    CompareZero(ctx.R4);
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return SplashMoveStep.Done;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A9C3u;
                    // If EntityIsValid reports zero for the caller's R0 (held in R8), the rest is
                    // skipped with Done.
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A9C2u)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    CompareZero(ctx.R0);
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return SplashMoveStep.Done;
                    }
                    Scheduler.Cycles += 2 + ROMFetch(6, 2, 3, 5, 2);
                    ctx.R0 = 0x80F4F82u;
                    ctx.R1 = 0x0;
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 2483131393u);
                    Memory.Write32(ctx.R13, ctx.R4);
                    Memory.Write32(ctx.R13 + 0x4, ctx.R4);
                    // The second sub_806F370_Async call passes R8 as both R0 and R1, the same
                    // halfword in R2, and stacked 0, 0, 0x1FE, 0, 0, 0. 0x1FE is 0xFF shifted left
                    // once, and C takes bit 31 of 0xFF, which is clear.
                    ctx.R0 = 0xff;
                    ctx.C = (ctx.R0 & 0x80000000u) != 0;
                    ctx.R0 = ctx.R0 << 1;
                    Memory.Write32(ctx.R13 + 0x8, ctx.R0);
                    Memory.Write32(ctx.R13 + 0xc, ctx.R4);
                    Memory.Write32(ctx.R13 + 0x10, ctx.R4);
                    Memory.Write32(ctx.R13 + 0x14, ctx.R4);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R8;
                    ctx.R3 = SetNZ(0x0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A9E9u;
                    Funcs.sub_806F370_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A9E8u)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A9EDu;
                    // The same IsFloorOver and EntityIsValid(R8) checks follow this second call,
                    // each ending with Done.
                    Funcs.IsFloorOver(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A9ECu)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    CompareZero(ctx.R0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return SplashMoveStep.Done;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805A9F9u;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805A9F8u)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    CompareZero(ctx.R0);
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return SplashMoveStep.Done;
                    }
                }
                // Reached directly for any type other than 1. If the entity in R6 is no longer
                // valid, Done skips settling.
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddZero(ctx.R6);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805AA05u;
                Funcs.EntityIsValid(ctx);
                if (IsUnwinding && !TryResumeAt(0x805AA04u)) return SplashMoveStep.Unwound;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                CompareZero(ctx.R0);
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    return SplashMoveStep.Done;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Same test as before the outward slide, on R9 (entity+4) and then on the
                // candidate; if both give zero low bytes, the return slide is skipped and Settle
                // follows.
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805AA11u;
                Funcs.sub_803F428(ctx);
                if (IsUnwinding && !TryResumeAt(0x805AA10u)) return SplashMoveStep.Unwound;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                CompareZero(ctx.R0);
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 0x18;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805AA1Du;
                    Funcs.sub_803F428(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805AA1Cu)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return SplashMoveStep.Settle;
                    }
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                ctx.R2 = Loads.Word(ctx.R13 + 0x28, 2601229067u);
                // Both stored steps are negated with 0u minus the value, and the same 12-pass loop
                // moves the entity by the negated amounts.
                ctx.R7 = 0u - ctx.R2;
                ctx.R3 = Loads.Word(ctx.R13 + 0x2c, 621487371u);
                ctx.R4 = 0u - ctx.R3;
                ctx.R5 = 0xb;
                while (true) {
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R7;
                    ctx.R2 = AddZero(ctx.R4);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805AA37u;
                    Funcs.IncreaseEntityPixelPos(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805AA36u)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = SetNZ(0x2c);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805AA3Du;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805AA3Cu)) return SplashMoveStep.Unwound;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 - 0x1;
                    CompareZero(ctx.R5);
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                return SplashMoveStep.Settle;
            }

            // Returns false only when a callee unwinds, and an invalid entity returns true without
            // further work. Otherwise it calls UpdateEntityPixelPos(entity, 0) and runs the
            // conditional WarpTarget and minimap steps, then sub_806A5B8 and
            // TryTriggerMonsterHouseWithMsg_Async.
            bool SettleOnTile() {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddZero(ctx.R6);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805AA65u;
                Funcs.EntityIsValid(ctx);
                if (IsUnwinding && !TryResumeAt(0x805AA64u)) return false;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                CompareZero(ctx.R0);
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = AddZero(ctx.R6);
                ctx.R1 = SetNZ(0x0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805AA73u;
                Funcs.UpdateEntityPixelPos(ctx);
                if (IsUnwinding && !TryResumeAt(0x805AA72u)) return false;
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R9;
                ctx.R0 = AddZero(ctx.R6);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805AA7Bu;
                // A nonzero low byte from sub_80706A4(entity, entity+4) leads to
                // WarpTarget(caller's R0, entity, 0, 0).
                Funcs.sub_80706A4(ctx);
                if (IsUnwinding && !TryResumeAt(0x805AA7Au)) return false;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = AddZero(ctx.R6);
                    ctx.R2 = 0x0;
                    ctx.R3 = SetNZ(0x0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805AA8Du;
                    Funcs.WarpTarget(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805AA8Cu)) return false;
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Follows the pointer at entity+0x70 and tests its byte at offset 7; only a
                // nonzero byte calls DiscoverMinimap on entity+4 and then sub_807EC28 with 0.
                ctx.R0 = Loads.Word(ctx.R6 + 0x70, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R0 + 0x7, 3490041861u);
                CompareZero(ctx.R0);
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805AA9Bu;
                    Funcs.DiscoverMinimap(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805AA9Au)) return false;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = SetNZ(0x0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805AAA1u;
                    Funcs.sub_807EC28(ctx);
                    if (IsUnwinding && !TryResumeAt(0x805AAA0u)) return false;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddZero(ctx.R6);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805AAA7u;
                Funcs.sub_806A5B8(ctx);
                if (IsUnwinding && !TryResumeAt(0x805AAA6u)) return false;
                Scheduler.Cycles += 4 + ROMFetch(4, 2, 2, 2, 2);
                // The byte at offset 0x3A08 from the pointer stored at 0x203B418 becomes R1 for
                // TryTriggerMonsterHouseWithMsg_Async, with the entity in R0.
                ctx.R0 = 0x203B418u;
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 0x3a08;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 4028297242u);
                ctx.R0 = AddZero(ctx.R6);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805AAB7u;
                Funcs.TryTriggerMonsterHouseWithMsg_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x805AAB6u)) return false;
                return true;
            }

            // Undoes the prologue in reverse: it frees the 0x30 bytes of locals, pops the second
            // group into R3-R5 and moves it to R8-R10, pops R4-R7, then pops the saved link
            // register into R1 as the jump target. R13 must be where the prologue left it.
            void PopAndReturn() {
                Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 0x30;
                //POP {r3-r5}
                uint top = ctx.R13;
                ctx.R3 = Memory.Read32(top, 1184974497u);
                ctx.R4 = Memory.Read32(top + 1*4, 1184974497u);
                ctx.R5 = Memory.Read32(top + 2*4, 1184974497u);
                Scheduler.Cycles -= SequentialSaving(top, 3);
                ctx.R13 = top + 3 * 4;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                //POP {r4-r7}
                top = ctx.R13;
                ctx.R4 = Memory.Read32(top, 1191724808u);
                ctx.R5 = Memory.Read32(top + 1*4, 1191724808u);
                ctx.R6 = Memory.Read32(top + 2*4, 1191724808u);
                ctx.R7 = Memory.Read32(top + 3*4, 1191724808u);
                Scheduler.Cycles -= SequentialSaving(top, 4);
                ctx.R13 = top + 4 * 4;
                //POP {r1}
                top = ctx.R13;
                ctx.R1 = Memory.Read32(top, 3021517848u);
                ctx.R13 = top + 1 * 4;
                uint target = ctx.R1;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                // A target equal to returnAddress is a normal return to the C# caller. Any other
                // target in the 626 bytes from 0x805A85E, which covers every resume address used
                // here, throws JumpError; others go through IndirectJump. Targets below 0x805A85E
                // wrap in the unsigned subtraction and count as outside.
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x805A85Eu < 626u) {
                        throw JumpError("SplashMoveAction", 0x805AAC6u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            // Sets N from bit 31 and Z from zero, leaves C and V alone, and returns the value so
            // it can stand in for a flag-setting move.
            uint SetNZ(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                return value;
            }

            // Flags for adding zero: N and Z from the value, C and V cleared.
            uint AddZero(uint value) {
                SetNZ(value);
                ctx.C = false;
                ctx.V = false;
                return value;
            }

            // Flags for comparing with zero: N and Z from the value, C set because subtracting
            // zero never borrows, and V cleared. With V clear, the N != V exits in the slide loops
            // reduce to a negative test.
            void CompareZero(uint value) {
                SetNZ(value);
                ctx.C = true;
                ctx.V = false;
            }

            // C is set when no borrow occurs (left >= right, unsigned). V is set when the operands
            // differ in sign and the result's sign differs from left; 0x80000000 - 1 gives
            // 0x7FFFFFFF with both C and V set.
            uint SubtractWithCarry(uint left, uint right) {
                uint result = left - right;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000u) != 0;
                return result;
            }
        }
    } // class Original
} // partial class Funcs
