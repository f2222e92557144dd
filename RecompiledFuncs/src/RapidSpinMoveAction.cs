/*
 * Five move handlers share one RecompContext of emulated registers and flags, the Memory bus and
 * the Scheduler cycle counter. On entry each handler charges fetch cycles and runs
 * Recomp.HandleEvents once if the counter has reached NextEvent. It then pushes callee-saved
 * registers and R14 below R13 and calls helpers in Funcs, with arguments in R0–R3 and an odd
 * return address in R14. After every call it exits at once if Recomp is unwinding and cannot
 * resume just past that call. Finally it puts a result in R0, pops the saved registers and either
 * falls back to its caller or jumps to the popped address.
 */
using System;
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Passes the incoming R0–R2, plus R3 = 256, to HandleDamagingMove. If that returns
        /// nonzero, it rolls a secondary effect. If the roll's low byte is nonzero, it writes a
        /// byte to a fixed address. Returns 1 in R0 when the damaging call returned nonzero and 0
        /// otherwise.
        /// </summary>
        public static void RapidSpinMoveAction(RecompContext ctx) {
            // Caller's return address with bit 0 cleared. The popped address is compared with it
            // at the end, so a normal return needs no IndirectJump.
            uint r14 = ctx.R14 &~ 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            };
            // Push of R4, R5, R6 and R14, lowest register at the lowest address, 16 bytes below
            // the old R13. SequentialSaving refunds part of the cycles for the four consecutive
            // stores.
            uint tmpR13 = ctx.R13;
            uint tmpR0 = ctx.R13 - 16;
            Memory.Write32(tmpR0, ctx.R4);
            Memory.Write32(tmpR0+4, ctx.R5);
            Memory.Write32(tmpR0+8, ctx.R6);
            Memory.Write32(tmpR0+12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpR0, 4);
            ctx.R13 = tmpR13 - 16;
            // Reserves one more word as a scratch slot at the new stack top.
            ctx.R13 = ctx.R13-4u;
            ctx.R5 = ctx.R0;
            // R6 holds the return value. It stays 0 unless the damaging call reports success.
            ctx.R6 = 00000000u; /* 0x00000000 */
            ctx.R4 = 128u;
            // 128 << 1 gives 256, which the next block copies into R3 for HandleDamagingMove.
            ctx.R4 = ctx.R4 << ((int)1 & 0x1F);
            // Stores the caller's R3 in the scratch slot. This must happen before R3 is
            // overwritten with 256 below, or the incoming value is lost.
            Memory.Write32(ctx.R13, ctx.R3);
            uint tmpR4 = ctx.R4;
            uint tmpImm = 00000000u; /* 0x00000000 */
            uint tmpR3 = tmpR4 + (uint)tmpImm;
            // Adding zero leaves the value unchanged, so C and V always come out false here, and
            // only N and Z depend on R4.
            ctx.N = ((tmpR3)&0x80000000) >> 31 != 0;
            ctx.Z = ((tmpR3)&0xFFFFFFFF) == 0x00000000;
            ctx.C = tmpR3 < tmpR4;
            ctx.V = (((tmpR4 ^ tmpR3) & (tmpImm ^ tmpR3)) >> 31) != 0u;
            ctx.R3 = tmpR3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd return address keeps bit 0 set. TryResumeAt is given the same address with
            // bit 0 cleared (134580781 − 1 = 134580780), and every later call site in this
            // document follows that pattern.
            ctx.R14 = 134580781u;
            Funcs.HandleDamagingMove(ctx);
            // If an unwind is in progress and cannot be resumed at this return point, nothing
            // after the call runs, including the register restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580780u)) {
                return;
            };
            
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Z is set from the full 32-bit R0 returned by HandleDamagingMove. Zero skips the
            // secondary-effect path and leaves R6 at 0.
            ctx.Z = ((ctx.R0)&0xFFFFFFFF) == 0x000000;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R6 becomes 1 as soon as the damaging call reports nonzero. The outcome of
                // RollSecondaryEffect does not change it.
                ctx.R6 = 1u;
                uint tmpR5 = ctx.R5;
                uint tmpR1 = 00000000u; /* 0x00000000 */
                uint tmpSum = tmpR5 + (uint)tmpR1;
                ctx.C = tmpSum < tmpR5;
                ctx.V = (((tmpR5 ^ tmpSum) & (tmpR1 ^ tmpSum)) >> 31) != 0u;
                ctx.R0 = tmpSum;
                // Flags are set as for moving the constant 0 into R1: N false, Z true.
                ctx.N = (((0x00000000u)&0x80000000) >> 31) != 0u;
                ctx.Z = ((0x00000000u)&0xFFFFFFFF) == 0x000000;
                ctx.R1 = 00000000u; /* 0x00000000 */
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134580795u;
                Funcs.RollSecondaryEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580794u)) {
                    return;
                };
                
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result. For example, 0x100
                // becomes 0 and counts as false, while 0x01 becomes 0x01000000 and counts as true.
                ctx.R0 = ctx.R0 << ((int)24 & 0x1F);
                ctx.Z = ((ctx.R0)&0xFFFFFFFF) == 0x000000;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                    ctx.R0 = 33747482u;
                    // Writes the low byte of R6, which is always 1 on this path.
                    Memory.Write8(ctx.R0, (byte)(ctx.R6));
                }
            }
            // Common exit for both branches. R0 receives R6, with flags computed as an add of
            // zero, so C and V end up false.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            uint tmpR6 = ctx.R6;
            uint tmpZero = 00000000u; /* 0x00000000 */
            uint tmpResult = tmpR6 + (uint)tmpZero;
            ctx.N = ((tmpResult)&0x80000000) >> 31 != 0;
            ctx.Z = ((tmpResult)&0xFFFFFFFF) == 0x00000000;
            ctx.C = tmpResult < tmpR6;
            ctx.V = (((tmpR6 ^ tmpResult) & (tmpZero ^ tmpResult)) >> 31) != 0u;
            ctx.R0 = tmpResult;
            // Drops the scratch slot before popping R4–R6 from the next three words.
            ctx.R13 = ctx.R13 + 4u;
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808);
            ctx.R5 = Memory.Read32(ctx.R13+4, 1191724808);
            ctx.R6 = Memory.Read32(ctx.R13+8, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13+12;
            // The saved R14 is loaded into R1 instead of being used directly, so it can be checked
            // before control leaves.
            ctx.R1 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13+4u;
            var tmpR2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpR2, (tmpR2 & 1) != 0);
            // A popped address equal to the entry R14 (bit 0 ignored) means a plain return.
            // Anything else goes through IndirectJump.
            if ((tmpR2 & ~1u) != r14) {
                // Unsigned subtraction turns this into one range test: addresses from 134580762 up
                // to 134580819 throw JumpError. That window contains this method's resume points
                // 134580780 and 134580794.
                if ((tmpR2 & ~1u) - 134580762u < 58u) {
                    throw Recomp.JumpError("RapidSpinMoveAction", 134580812u, tmpR2);
                }
                Recomp.IndirectJump(ctx, tmpR2);
            }
        }
        /// <summary>
        /// Calls CalculateStatusTurns with R0 = the incoming R1, R1 = a fixed constant and R2 = 0.
        /// It then passes that result as R2 to SureShotStatusTarget, together with the incoming R0
        /// and R1, and returns 1 in R0.
        /// </summary>
        public static void SureShotMoveAction(RecompContext ctx) {
            uint r14 = ctx.R14 &~ 1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            };
            // Pushes R4, R5 and R14 into 12 bytes below R13. Unlike the damaging handlers, no
            // scratch slot is reserved.
            uint tmpR13 = ctx.R13;
            uint tmpR0 = ctx.R13 - 12;
            Memory.Write32(tmpR0, ctx.R4);
            Memory.Write32(tmpR0+4, ctx.R5);
            Memory.Write32(tmpR0+8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpR0, 3);
            ctx.R13 = tmpR13 - 12;
            // R5 keeps the incoming R0 and R4 the incoming R1 across both calls, because R0–R3 are
            // reloaded for each call.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R1 = 135220920u;
            uint tmpSrc = ctx.R4;
            uint tmpImm = 00000000u; /* 0x00000000 */
            uint tmpSum = tmpSrc + (uint)tmpImm;
            ctx.C = tmpSum < tmpSrc;
            ctx.V = (((tmpSrc ^ tmpSum) & (tmpImm ^ tmpSum)) >> 31) != 0u;
            ctx.R0 = tmpSum;
            {
                // Moving the constant 0 into R2 sets N false and Z true.
                var Rd = 00000000u;
                uint _n = Rd;
                ctx.N = ((_n)&0x80000000) >> 31 != 0;
                ctx.Z = ((_n)&0xFFFFFFFF) == 0x00000000;
                ctx.R2 = Rd;
            };
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134580837u;
            Funcs.CalculateStatusTurns(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580836u)) {
                return;
            };
            
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The turn count returned in R0 becomes the R2 argument of the second call.
            ctx.R2 = ctx.R0;
            ctx.R0 = ctx.R5;
            uint tmpR4 = ctx.R4;
            uint tmpR1 = 00000000u; /* 0x00000000 */
            uint tmpR7 = tmpR4 + (uint)tmpR1;
            ctx.N = ((tmpR7)&0x80000000) >> 31 != 0;
            ctx.Z = ((tmpR7)&0xFFFFFFFF) == 0x00000000;
            ctx.C = tmpR7 < tmpR4;
            ctx.V = (((tmpR4 ^ tmpR7) & (tmpR1 ^ tmpR7)) >> 31) != 0u;
            ctx.R1 = tmpR7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134580847u;
            Funcs.SureShotStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580846u)) {
                return;
            };
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                // The result is the constant 1 on every path that reaches this point.
                var Rd = 1u;
                uint _n = Rd;
                ctx.N = ((_n)&0x80000000) >> 31 != 0;
                ctx.Z = ((_n)&0xFFFFFFFF) == 0x00000000;
                ctx.R0 = Rd;
            };
            uint tmpSp = ctx.R13;
            // Pops R4 and R5, then reads the saved R14 into R1 from the third word.
            ctx.R4 = Memory.Read32(tmpSp, 1191724808);
            ctx.R5 = Memory.Read32(tmpSp+4, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSp, 2);
            ctx.R13 = tmpSp+8;
            ctx.R1 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13+4u;
            var tmpR3 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpR3, (tmpR3 & 1) != 0);
            if ((tmpR3 & ~1u) != r14) {
                // The guarded window runs from 134580822 up to 134580859 and holds both resume
                // points and the JumpError address 134580852.
                if ((tmpR3 & ~1u) - 134580822u < 38u) {
                    throw Recomp.JumpError("SureShotMoveAction", 134580852u, tmpR3);
                }
                Recomp.IndirectJump(ctx, tmpR3);
            }
        }
        /// <summary>
        /// Calls BoostDefensiveStat twice with the same R0 (the incoming R0), R1 = the incoming R1
        /// and R3 = 1. R2 comes from two adjacent words read through Loads.Word. Returns 1 in R0.
        /// </summary>
        public static void CosmicPowerMoveAction(RecompContext ctx) {
            uint r14 = ctx.R14 &~ 1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            };
            uint tmpR13 = ctx.R13;
            uint tmpR0 = ctx.R13 - 12;
            Memory.Write32(tmpR0, ctx.R4);
            Memory.Write32(tmpR0+4, ctx.R5);
            Memory.Write32(tmpR0+8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpR0, 3);
            ctx.R13 = tmpR13 - 12;
            // R4 and R5 keep the incoming R0 and R1 for the second call. R1 itself is not reloaded
            // before the first call because it already holds the incoming value.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R0 = 135293516u;
            // First R2 argument is the word at 135293516. The second tag number is passed to
            // Loads.Word as it stands.
            ctx.R2 = Loads.Word(ctx.R0, 587277057);
            uint tmpR4 = ctx.R4;
            uint tmpImm = 00000000u; /* 0x00000000 */
            uint tmpSum = tmpR4 + (uint)tmpImm;
            ctx.C = tmpSum < tmpR4;
            ctx.V = (((tmpR4 ^ tmpSum) & (tmpImm ^ tmpSum)) >> 31) != 0u;
            ctx.R0 = tmpSum;
            {
                var Rd = 1u;
                uint _n = Rd;
                ctx.N = ((_n)&0x80000000) >> 31 != 0;
                ctx.Z = ((_n)&0xFFFFFFFF) == 0x00000000;
                ctx.R3 = Rd;
            };
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134580879u;
            Funcs.BoostDefensiveStat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580878u)) {
                return;
            };
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 135293520u;
            // The second R2 is read from 135293520, the word just after the first one.
            ctx.R2 = Loads.Word(ctx.R0, 472456233);
            ctx.R0 = ctx.R4;
            // R1 is reloaded from R5 because the first BoostDefensiveStat call may have changed
            // it.
            uint tmpR5 = ctx.R5;
            uint tmpR1 = 00000000u; /* 0x00000000 */
            uint tmpResult = tmpR5 + (uint)tmpR1;
            ctx.C = tmpResult < tmpR5;
            ctx.V = (((tmpR5 ^ tmpResult) & (tmpR1 ^ tmpResult)) >> 31) != 0u;
            ctx.R1 = tmpResult;
            {
                var Rd = 1u;
                uint _n = Rd;
                ctx.N = ((_n)&0x80000000) >> 31 != 0;
                ctx.Z = ((_n)&0xFFFFFFFF) == 0x00000000;
                ctx.R3 = Rd;
            };
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134580893u;
            Funcs.BoostDefensiveStat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580892u)) {
                return;
            };
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                var Rd = 1u;
                uint _n = Rd;
                ctx.N = ((_n)&0x80000000) >> 31 != 0;
                ctx.Z = ((_n)&0xFFFFFFFF) == 0x00000000;
                ctx.R0 = Rd;
            };
            uint tmpSp = ctx.R13;
            ctx.R4 = Memory.Read32(tmpSp, 1191724808);
            ctx.R5 = Memory.Read32(tmpSp+4, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSp, 2);
            ctx.R13 = tmpSp+8;
            // Reads the saved R14, which sits after the two popped registers.
            ctx.R1 = Memory.Read32(ctx.R13, 1783392844);
            ctx.R13 = ctx.R13+4u;
            var tmpR3 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpR3, (tmpR3 & 1) != 0);
            if ((tmpR3 & ~1u) != r14) {
                // Window from 134580862 up to 134580907. It contains the resume points 134580878
                // and 134580892 and the JumpError address 134580898.
                if ((tmpR3 & ~1u) - 134580862u < 46u) {
                    throw Recomp.JumpError("CosmicPowerMoveAction", 134580898u, tmpR3);
                }
                Recomp.IndirectJump(ctx, tmpR3);
            }
        }
        /// <summary>
        /// Asks MoveMatchesBideClassStatus about the incoming R0 and R2. If that test's low byte is
        /// zero, it calls SetChargeStatusTarget and returns 1. Otherwise it runs
        /// HandleDamagingMove. If that succeeds, it may try TryInflictCringeStatus after
        /// sub_805727C, and then calls sub_8079764. The value returned in R0 is kept in R8.
        /// </summary>
        public static void SkyAttackMoveAction(RecompContext ctx) {
            uint r14 = ctx.R14 &~ 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            };
            // Pushes R4–R7 and R14 into 20 bytes.
            uint tmpR13 = ctx.R13;
            uint tmpR0 = ctx.R13 - 20;
            Memory.Write32(tmpR0, ctx.R4);
            Memory.Write32(tmpR0+4, ctx.R5);
            Memory.Write32(tmpR0+8, ctx.R6);
            Memory.Write32(tmpR0+12, ctx.R7);
            Memory.Write32(tmpR0+16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpR0, 5);
            ctx.R13 = tmpR13 - 20;
            // R8 cannot be pushed with the low registers, so it is copied through R7 and stored in
            // its own word below them.
            ctx.R7 = ctx.R8;
            uint tmpSp = ctx.R13;
            Memory.Write32(tmpSp-4, ctx.R7);
            ctx.R13 = tmpSp - 4;
            // Reserves a scratch slot at the stack top for values written before the charge and
            // damage calls.
            ctx.R13 = ctx.R13-4u;
            // Incoming R0, R1, R2 and R3 go to R4, R6, R5 and R7 respectively. The swap of R5 and
            // R6 matters for every later argument setup.
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R7 = ctx.R3;
            ctx.R0 = 00000000u; /* 0x00000000 */
            // R8 is the result register and starts at 0.
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R4;
            uint tmpR5 = ctx.R5;
            uint tmpR1 = 00000000u; /* 0x00000000 */
            uint tmpSum = tmpR5 + (uint)tmpR1;
            ctx.N = ((tmpSum)&0x80000000) >> 31 != 0;
            ctx.Z = ((tmpSum)&0xFFFFFFFF) == 0x00000000;
            ctx.C = tmpSum < tmpR5;
            ctx.V = (((tmpR5 ^ tmpSum) & (tmpR1 ^ tmpSum)) >> 31) != 0u;
            ctx.R1 = tmpSum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134580937u;
            Funcs.MoveMatchesBideClassStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580936u)) {
                return;
            };
            
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the test result decides the branch. A zero low byte takes the
            // charge path.
            ctx.R0 = ctx.R0 << 24;
            uint tmpFlag = ctx.R0;
            ctx.Z = ((tmpFlag)&0xFFFFFFFF) == 0x000000;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 2, 1);
                // Loads a word from 135244996 and stores it in the scratch slot before the charge
                // call.
                ctx.R0 = 135244996u;
                ctx.R0 = Loads.Word(ctx.R0, 471866400);
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R4;
                // SetChargeStatusTarget receives the incoming R0 as both R0 and R1, R2 = 3, and R3
                // = the incoming R2.
                ctx.R2 = 3u;
                uint tmpChargeSrc = ctx.R5;
                uint tmpChargeImm = 00000000u; /* 0x00000000 */
                uint tmpChargeSum = tmpChargeSrc + (uint)tmpChargeImm;
                ctx.N = ((tmpChargeSum)&0x80000000) >> 31 != 0;
                ctx.Z = ((tmpChargeSum)&0xFFFFFFFF) == 0x00000000;
                ctx.C = tmpChargeSum < tmpChargeSrc;
                ctx.V = (((tmpChargeSrc ^ tmpChargeSum) & (tmpChargeImm ^ tmpChargeSum)) >> 31) != 0u;
                ctx.R3 = tmpChargeSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134581031u;
                Funcs.SetChargeStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581030u)) {
                    return;
                };
                
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var Rd = 1u;
                    uint _n = Rd;
                    ctx.N = ((_n)&0x80000000) >> 31 != 0;
                    ctx.Z = ((_n)&0xFFFFFFFF) == 0x00000000;
                    ctx.R0 = Rd;
                };
                // On the charge path the result is always 1, and sub_8079764 is not called.
                ctx.R8 = ctx.R0;
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                ctx.R0 = 135221068u;
                // Damage path: R3 is a word loaded from 135221068, and the scratch slot gets the
                // incoming R3 kept in R7.
                ctx.R3 = Loads.Word(ctx.R0, 471866400);
                Memory.Write32(ctx.R13, ctx.R7);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R6;
                uint tmpDamageSrc = ctx.R5;
                uint tmpDamageImm = 00000000u; /* 0x00000000 */
                uint tmpDamageSum = tmpDamageSrc + (uint)tmpDamageImm;
                ctx.N = ((tmpDamageSum)&0x80000000) >> 31 != 0;
                ctx.Z = ((tmpDamageSum)&0xFFFFFFFF) == 0x00000000;
                ctx.C = tmpDamageSum < tmpDamageSrc;
                ctx.V = (((tmpDamageSrc ^ tmpDamageSum) & (tmpDamageImm ^ tmpDamageSum)) >> 31) != 0u;
                ctx.R2 = tmpDamageSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134580959u;
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580958u)) {
                    return;
                };
                
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A zero result from HandleDamagingMove leaves R8 at 0 and skips both effect
                // calls, but still reaches sub_8079764.
                ctx.Z = ((ctx.R0)&0xFFFFFFFF) == 0x000000;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    // The result becomes 1 before any effect roll, so a failed roll does not
                    // change it.
                    ctx.R1 = 1u;
                    ctx.R8 = ctx.R1;
                    ctx.R0 = 135220724u;
                    ctx.R1 = 00000000u; /* 0x00000000 */
                    // R2 is the signed halfword at 135220724 plus 0, so values of 0x8000 and above
                    // arrive sign-extended as negative.
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529);
                    ctx.R0 = ctx.R4;
                    uint tmpEffectSrc = ctx.R6;
                    uint tmpEffectImm = 00000000u; /* 0x00000000 */
                    uint tmpEffectSum = tmpEffectSrc + (uint)tmpEffectImm;
                    ctx.N = ((tmpEffectSum)&0x80000000) >> 31 != 0;
                    ctx.Z = ((tmpEffectSum)&0xFFFFFFFF) == 0x00000000;
                    ctx.C = tmpEffectSum < tmpEffectSrc;
                    ctx.V = (((tmpEffectSrc ^ tmpEffectSum) & (tmpEffectImm ^ tmpEffectSum)) >> 31) != 0u;
                    ctx.R1 = tmpEffectSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134580981u;
                    Funcs.sub_805727C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580980u)) {
                        return;
                    };
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // As in the outer test, only the low byte of sub_805727C's result is used.
                    ctx.R0 = ctx.R0 << 24;
                    uint tmpEffectFlag = ctx.R0;
                    ctx.Z = ((tmpEffectFlag)&0xFFFFFFFF) == 0x000000;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        uint tmpR6 = ctx.R6;
                        uint tmpCringeImm = 00000000u; /* 0x00000000 */
                        uint tmpCringeSum = tmpR6 + (uint)tmpCringeImm;
                        ctx.C = tmpCringeSum < tmpR6;
                        ctx.V = (((tmpR6 ^ tmpCringeSum) & (tmpCringeImm ^ tmpCringeSum)) >> 31) != 0u;
                        ctx.R1 = tmpCringeSum;
                        // The third argument to TryInflictCringeStatus is 0. Moving 0 sets N false
                        // and Z true.
                        uint tmpR2 = 00000000u; /* 0x00000000 */
                        ctx.N = ((tmpR2)&0x80000000) >> 31 != 0;
                        ctx.Z = ((tmpR2)&0xFFFFFFFF) == 0x00000000;
                        ctx.R2 = tmpR2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134580997u;
                        Funcs.TryInflictCringeStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134580996u)) {
                            return;
                        };
                        
                    }
                }
                // Reached after any damage outcome, so sub_8079764 runs with R0 = the incoming R0
                // whether or not the hit landed.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmpR4 = ctx.R4;
                uint tmpZero = 00000000u; /* 0x00000000 */
                uint tmpResult = tmpR4 + (uint)tmpZero;
                ctx.N = ((tmpResult)&0x80000000) >> 31 != 0;
                ctx.Z = ((tmpResult)&0xFFFFFFFF) == 0x00000000;
                ctx.C = tmpResult < tmpR4;
                ctx.V = (((tmpR4 ^ tmpResult) & (tmpZero ^ tmpResult)) >> 31) != 0u;
                ctx.R0 = tmpResult;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134581003u;
                Funcs.sub_8079764(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581002u)) {
                    return;
                };
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // R0 receives R8: 1 after a charge or a hit, 0 after a damaging call that returned
            // zero.
            ctx.R0 = ctx.R8;
            ctx.R13 = ctx.R13 + 4u;
            uint tmpHighSp = ctx.R13;
            // After the scratch slot is skipped, the first popped word is the saved R8. It goes
            // through R3 because R8 cannot be loaded directly in this sequence.
            ctx.R3 = Memory.Read32(tmpHighSp, 3169893616);
            ctx.R13 = tmpHighSp+4u;
            ctx.R8 = ctx.R3;
            uint tmpPopSp = ctx.R13;
            // Pops R4–R7 from the next four words. The saved R14 follows them.
            ctx.R4 = Memory.Read32(tmpPopSp, 1191724808);
            ctx.R5 = Memory.Read32(tmpPopSp+4, 1191724808);
            ctx.R6 = Memory.Read32(tmpPopSp+8, 1191724808);
            ctx.R7 = Memory.Read32(tmpPopSp+12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpPopSp, 4);
            ctx.R13 = tmpPopSp+16;
            uint tmpRetSp = ctx.R13;
            ctx.R1 = Memory.Read32(tmpRetSp, 2898570436);
            ctx.R13 = tmpRetSp+4u;
            var tmpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpTarget, (tmpTarget & 1) != 0);
            if ((tmpTarget & ~1u) != r14) {
                // Window from 134580910 up to 134581051, covering every resume point above and the
                // JumpError address 134581046.
                if ((tmpTarget & ~1u) - 134580910u < 142u) {
                    throw Recomp.JumpError("SkyAttackMoveAction", 134581046u, tmpTarget);
                }
                Recomp.IndirectJump(ctx, tmpTarget);
            }
        }
        /// <summary>
        /// Same shape as RapidSpinMoveAction, but with four saved registers. After a successful
        /// HandleDamagingMove (R3 = 256), it calls sub_805727C with a signed halfword from
        /// 135220668. If that returns a nonzero low byte, it calls FrozenStatusTarget with R2 = 0.
        /// Returns 1 in R0 when the damaging call returned nonzero, else 0.
        /// </summary>
        public static void BasicIceMoveAction(RecompContext ctx) {
            uint r14 = ctx.R14 &~ 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            };
            uint tmpR13 = ctx.R13;
            uint tmpR0 = ctx.R13 - 20;
            Memory.Write32(tmpR0, ctx.R4);
            Memory.Write32(tmpR0+4, ctx.R5);
            Memory.Write32(tmpR0+8, ctx.R6);
            Memory.Write32(tmpR0+12, ctx.R7);
            Memory.Write32(tmpR0+16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpR0, 5);
            ctx.R13 = tmpR13 - 20;
            // Scratch slot below the 20-byte push. The incoming R3 is stored there before R3 is
            // overwritten with 256.
            ctx.R13 = ctx.R13-4u;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            // R5 and R6 keep the incoming R0 and R1. R7 is the return value and starts at 0.
            ctx.R7 = 00000000u; /* 0x00000000 */
            ctx.R4 = 128u;
            ctx.R4 = ctx.R4 << ((int)1 & 0x1F);
            Memory.Write32(ctx.R13, ctx.R3);
            uint tmpR4 = ctx.R4;
            uint tmpImm = 00000000u; /* 0x00000000 */
            uint tmpR3 = tmpR4 + (uint)tmpImm;
            ctx.N = ((tmpR3)&0x80000000) >> 31 != 0;
            ctx.Z = ((tmpR3)&0xFFFFFFFF) == 0x00000000;
            ctx.C = tmpR3 < tmpR4;
            ctx.V = (((tmpR4 ^ tmpR3) & (tmpImm ^ tmpR3)) >> 31) != 0u;
            ctx.R3 = tmpR3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134581075u;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581074u)) {
                return;
            };
            
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ((ctx.R0)&0xFFFFFFFF) == 0x000000;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // R7 is set to 1 as soon as the hit succeeds, whatever sub_805727C or
                // FrozenStatusTarget later return.
                ctx.R7 = 1u;
                ctx.R0 = 135220668u;
                ctx.R1 = 00000000u; /* 0x00000000 */
                // Reads the signed halfword at 135220668 plus 0 as the R2 argument. Its sign
                // extension works as in SkyAttackMoveAction.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529);
                ctx.R0 = ctx.R5;
                uint tmpEffectSrc = ctx.R6;
                uint tmpEffectImm = 00000000u; /* 0x00000000 */
                uint tmpEffectSum = tmpEffectSrc + (uint)tmpEffectImm;
                ctx.N = ((tmpEffectSum)&0x80000000) >> 31 != 0;
                ctx.Z = ((tmpEffectSum)&0xFFFFFFFF) == 0x00000000;
                ctx.C = tmpEffectSum < tmpEffectSrc;
                ctx.V = (((tmpEffectSrc ^ tmpEffectSum) & (tmpEffectImm ^ tmpEffectSum)) >> 31) != 0u;
                ctx.R1 = tmpEffectSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134581095u;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581094u)) {
                    return;
                };
                
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Zero low byte skips FrozenStatusTarget. For example, 0x200 is treated as zero
                // here.
                ctx.R0 = ctx.R0 << 24;
                uint tmpFlag = ctx.R0;
                ctx.Z = ((tmpFlag)&0xFFFFFFFF) == 0x000000;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    uint tmpR6 = ctx.R6;
                    uint tmpR1 = 00000000u; /* 0x00000000 */
                    uint tmpFreezeSum = tmpR6 + (uint)tmpR1;
                    ctx.C = tmpFreezeSum < tmpR6;
                    ctx.V = (((tmpR6 ^ tmpFreezeSum) & (tmpR1 ^ tmpFreezeSum)) >> 31) != 0u;
                    ctx.R1 = tmpFreezeSum;
                    uint tmpR2 = 00000000u; /* 0x00000000 */
                    ctx.N = ((tmpR2)&0x80000000) >> 31 != 0;
                    ctx.Z = ((tmpR2)&0xFFFFFFFF) == 0x00000000;
                    ctx.R2 = tmpR2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134581111u;
                    Funcs.FrozenStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581110u)) {
                        return;
                    };
                    
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // R0 receives R7 through an add of zero, so C and V are cleared on return.
            uint tmpR7 = ctx.R7;
            uint tmpZero = 00000000u; /* 0x00000000 */
            uint tmpResult = tmpR7 + (uint)tmpZero;
            ctx.N = ((tmpResult)&0x80000000) >> 31 != 0;
            ctx.Z = ((tmpResult)&0xFFFFFFFF) == 0x00000000;
            ctx.C = tmpResult < tmpR7;
            ctx.V = (((tmpR7 ^ tmpResult) & (tmpZero ^ tmpResult)) >> 31) != 0u;
            ctx.R0 = tmpResult;
            // Skips the scratch slot, pops R4–R7, and then reads the saved R14 into R1.
            ctx.R13 = ctx.R13 + 4u;
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808);
            ctx.R5 = Memory.Read32(ctx.R13+4, 1191724808);
            ctx.R6 = Memory.Read32(ctx.R13+8, 1191724808);
            ctx.R7 = Memory.Read32(ctx.R13+12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13+16;
            ctx.R1 = Memory.Read32(ctx.R13, 1304186300);
            ctx.R13 = ctx.R13+4u;
            var tmpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpTarget, (tmpTarget & 1) != 0);
            if ((tmpTarget & ~1u) != r14) {
                // Window from 134581054 up to 134581123. It contains the resume points 134581074,
                // 134581094 and 134581110 and the JumpError address 134581118.
                if ((tmpTarget & ~1u) - 134581054u < 70u) {
                    throw Recomp.JumpError("BasicIceMoveAction", 134581118u, tmpTarget);
                }
                Recomp.IndirectJump(ctx, tmpTarget);
            }
        }
    }}
