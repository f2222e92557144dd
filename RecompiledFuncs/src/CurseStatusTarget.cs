/*
 * Applies a curse-like status effect between two entities by mirroring a Thumb routine step by
 * step on the shared register context `ctx`, with cycle costs charged to `Scheduler.Cycles` as it
 * goes. The first entity (R0, kept in R5) and the second (R1, kept in R6) must both pass
 * `EntityIsValid`, or nothing happens. If `MonsterIsType` reports the first entity as type 14, the
 * routine checks safeguard and then applies the status to the second entity with turn counts and a
 * message. Otherwise the first entity gets offensive and defensive boosts and lowered speed. Every
 * callee receives its arguments in R0–R3 and returns in R0, and the stack frame pushed on entry is
 * popped at the shared exit.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void CurseStatusTarget(RecompContext ctx) {
            // Caller's return address with the Thumb bit cleared; the exit compares the popped
            // target against it to tell a plain return from a jump elsewhere.
            uint funcEnd = ctx.R14 & ~1u;
            // L08078596:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3 S-cycles, 1 N-cycle
            // Pending scheduler events are serviced only here on entry; later cycle charges build
            // up until some later check.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and LR into 20 bytes below the old stack pointer, lowest register at
            // the lowest address, matching the pop order at the exit; R13 is lowered only after
            // all five writes.
            uint spSave = ctx.R13;
            uint spAdj = spSave - 20;
            Memory.Write32(spAdj + 0, ctx.R4);
            Memory.Write32(spAdj + 4, ctx.R5);
            Memory.Write32(spAdj + 8, ctx.R6);
            Memory.Write32(spAdj + 12, ctx.R7);
            Memory.Write32(spAdj + 16, ctx.R14);
            // The refund depends on the push base address, so it is computed with `spAdj` before
            // R13 changes.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAdj, 5); // push {r4, r5, r6, r7, lr}
            ctx.R13 = spSave - 20;
            // R5 holds the first entity for the whole routine; R4–R7 survive callee calls because
            // they were saved above.
            ctx.R5 = ctx.R0;
            /* mov r6, r1 */
            uint ARITH_0;
            {
                // A register move as an add of zero: N and Z follow the value, and C and V always
                // come out false, since a result of x+0 is never below x and both XOR terms share
                // no sign bit.
                uint op1_0 = ctx.R1;
                uint op2_0 = 0u;
                uint result_0 = op1_0 + op2_0;
                ctx.N = ((int)result_0 < 0);
                ctx.Z = result_0 == 0;
                ctx.C = (result_0 < op1_0);
                ctx.V = ((((op1_0 ^ result_0) & (op2_0 ^ result_0)) >> 31) != 0);
                ARITH_0 = result_0;
            }
            // R6 holds the second entity for the rest of the routine.
            ctx.R6 = ARITH_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
            // Each call first loads R14 with the resume address plus 1, the Thumb bit, so the
            // callee's return lands back here.
            ctx.R14 = 0x0807859Fu; // L0807859E + 1
            // R0 still holds the caller's first argument, so this validates the first entity.
            Funcs.EntityIsValid(ctx);
            // While unwinding, the routine goes on only if `TryResumeAt` accepts this return
            // point; otherwise it returns at once, leaving its stack frame and saved registers
            // where they are.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807859Eu)) { return; } // L0807859E
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3 S-cycles
            /* lsl r0, r0, #24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, #0 */
            {
                // Shifting left by 24 keeps only the low byte of the callee's result, so 0x100
                // counts as false and 0x01 as true; comparing with 0 always sets C and clears V.
                uint op1_1 = ctx.R0;
                uint op2_1 = 0u;
                uint result_1 = op1_1 - op2_1;
                ctx.N = ((int)result_1 < 0);
                ctx.Z = result_1 == 0;
                ctx.C = (op1_1 >= op2_1);
                ctx.V = ((((op1_1 ^ op2_1) & (op1_1 ^ result_1)) >> 31) != 0);
            }
            // First entity not valid: skip straight to the shared exit.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3 S-cycles
                /* mov r0, r6 */
                uint ARITH_1;
                {
                    // R0 is reloaded from R6 because the previous call may have changed R0–R3.
                    uint op1_2 = ctx.R6;
                    uint op2_2 = 0u;
                    uint result_2 = op1_2 + op2_2;
                    ctx.N = ((int)result_2 < 0);
                    ctx.Z = result_2 == 0;
                    ctx.C = (result_2 < op1_2);
                    ctx.V = ((((op1_2 ^ result_2) & (op2_2 ^ result_2)) >> 31) != 0);
                    ARITH_1 = result_2;
                }
                ctx.R0 = ARITH_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                ctx.R14 = 0x080785ABu; // L080785AA + 1
                // Validates the second entity.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080785AAu)) { return; } // L080785AA
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3 S-cycles
                /* lsl r0, r0, #24 */
                ctx.R0 = ctx.R0 << 24;
                /* cmp r0, #0 */
                {
                    uint op1_3 = ctx.R0;
                    uint op2_3 = 0u;
                    uint result_3 = op1_3 - op2_3;
                    ctx.N = ((int)result_3 < 0);
                    ctx.Z = result_3 == 0;
                    ctx.C = (op1_3 >= op2_3);
                    ctx.V = ((((op1_3 ^ op2_3) & (op1_3 ^ result_3)) >> 31) != 0);
                }
                // Second entity not valid: skip to the exit.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1); // 3 S-cycles, 1 N-cycle
                    // R4 and R7 take the word at offset 0x70 of each entity. R4 is replaced later
                    // on the non-type-14 path, and R7 is used only on the type-14 path.
                    ctx.R4 = Loads.Word(ctx.R5 + 0x70, 472390696u);
                    ctx.R7 = Loads.Word(ctx.R6 + 0x70, 554574094u);
                    /* mov r0, r5 */
                    uint ARITH_2;
                    {
                        uint op1_4 = ctx.R5;
                        uint op2_4 = 0u;
                        uint result_4 = op1_4 + op2_4;
                        ctx.N = ((int)result_4 < 0);
                        ctx.Z = result_4 == 0;
                        ctx.C = (result_4 < op1_4);
                        ctx.V = ((((op1_4 ^ result_4) & (op2_4 ^ result_4)) >> 31) != 0);
                        ARITH_2 = result_4;
                    }
                    ctx.R0 = ARITH_2;
                    /* mov r1, #14 */
                    uint ARITH_3;
                    {
                        // The constant 14 goes to `MonsterIsType` as R1, with the first entity in
                        // R0.
                        uint op1_5 = 14u;
                        uint op2_5 = 0u;
                        uint result_5 = op1_5 + op2_5;
                        ctx.N = ((int)result_5 < 0);
                        ctx.Z = result_5 == 0;
                        ctx.C = (result_5 < op1_5);
                        ctx.V = ((((op1_5 ^ result_5) & (op2_5 ^ result_5)) >> 31) != 0);
                        ARITH_3 = result_5;
                    }
                    ctx.R1 = ARITH_3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                    ctx.R14 = 0x080785BDu; // L080785BC + 1
                    // Result decides between self-boosting (false) and cursing the second entity
                    // (true).
                    Funcs.MonsterIsType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080785BCu)) { return; } // L080785BC
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3 S-cycles
                    /* lsl r0, r0, #24 */
                    ctx.R0 = ctx.R0 << 24;
                    /* cmp r0, #0 */
                    {
                        uint op1_6 = ctx.R0;
                        uint op2_6 = 0u;
                        uint result_6 = op1_6 - op2_6;
                        ctx.N = ((int)result_6 < 0);
                        ctx.Z = result_6 == 0;
                        ctx.C = (op1_6 >= op2_6);
                        ctx.V = ((((op1_6 ^ op2_6) & (op1_6 ^ result_6)) >> 31) != 0);
                    }
                    // Set only when safeguard blocks the status; it makes the routine skip
                    // `UpdateStatusIconFlags` on the way out.
                    bool safeguarded = false;
                    // First entity is not type 14: it boosts its own stats and lowers its own
                    // speed.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                        // The extra 2 idle cycles and the N-cycle charge for the PC-relative
                        // literal load below.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1); // 6 S-cycles, 1 N-cycle + idle 2 cycles
                        // R4 is overwritten with the word at a fixed address, replacing the
                        // pointer from offset 0x70; being callee-saved, it serves as R2 for both
                        // stat calls.
                        ctx.R0 = 0x08106A4Cu;
                        ctx.R4 = Loads.Word(ctx.R0, 472456233u);
                        ctx.R0 = ctx.R5;
                        // R0 and R1 are both the first entity, so it is both source and target of
                        // the boost.
                        ctx.R1 = ctx.R5;
                        /* mov r2, r4 */
                        uint ARITH_4;
                        {
                            uint op1_7 = ctx.R4;
                            uint op2_7 = 0u;
                            uint result_7 = op1_7 + op2_7;
                            ctx.N = ((int)result_7 < 0);
                            ctx.Z = result_7 == 0;
                            ctx.C = (result_7 < op1_7);
                            ctx.V = ((((op1_7 ^ result_7) & (op2_7 ^ result_7)) >> 31) != 0);
                            ARITH_4 = result_7;
                        }
                        ctx.R2 = ARITH_4;
                        /* mov r3, #1 */
                        uint ARITH_5;
                        {
                            // R3 = 1 is the fourth argument to `BoostOffensiveStat`.
                            uint op1_8 = 1u;
                            uint op2_8 = 0u;
                            uint result_8 = op1_8 + op2_8;
                            ctx.N = ((int)result_8 < 0);
                            ctx.Z = result_8 == 0;
                            ctx.C = (result_8 < op1_8);
                            ctx.V = ((((op1_8 ^ result_8) & (op2_8 ^ result_8)) >> 31) != 0);
                            ARITH_5 = result_8;
                        }
                        ctx.R3 = ARITH_5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                        ctx.R14 = 0x08078651u; // L08078650 + 1
                        // Called with R0=R1=first entity, R2=fixed-address word, R3=1.
                        Funcs.BoostOffensiveStat(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078650u)) { return; } // L08078650
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // 6 S-cycles
                        // All four arguments are rebuilt because the previous callee may have
                        // changed R0–R3.
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R5;
                        /* mov r2, r4 */
                        uint ARITH_6;
                        {
                            uint op1_9 = ctx.R4;
                            uint op2_9 = 0u;
                            uint result_9 = op1_9 + op2_9;
                            ctx.N = ((int)result_9 < 0);
                            ctx.Z = result_9 == 0;
                            ctx.C = (result_9 < op1_9);
                            ctx.V = ((((op1_9 ^ result_9) & (op2_9 ^ result_9)) >> 31) != 0);
                            ARITH_6 = result_9;
                        }
                        ctx.R2 = ARITH_6;
                        /* mov r3, #1 */
                        uint ARITH_7;
                        {
                            uint op1_10 = 1u;
                            uint op2_10 = 0u;
                            uint result_10 = op1_10 + op2_10;
                            ctx.N = ((int)result_10 < 0);
                            ctx.Z = result_10 == 0;
                            ctx.C = (result_10 < op1_10);
                            ctx.V = ((((op1_10 ^ result_10) & (op2_10 ^ result_10)) >> 31) != 0);
                            ARITH_7 = result_10;
                        }
                        ctx.R3 = ARITH_7;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                        ctx.R14 = 0x0807865Du; // L0807865C + 1
                        // Same argument set as the offensive boost.
                        Funcs.BoostDefensiveStat(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807865Cu)) { return; } // L0807865C
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // 6 S-cycles
                        // Arguments for `LowerSpeed` are R0=R1=first entity, R2=1, R3=1.
                        ctx.R0 = ctx.R5;
                        /* mov r1, r5 */
                        uint ARITH_8;
                        {
                            uint op1_11 = ctx.R5;
                            uint op2_11 = 0u;
                            uint result_11 = op1_11 + op2_11;
                            ctx.N = ((int)result_11 < 0);
                            ctx.Z = result_11 == 0;
                            ctx.C = (result_11 < op1_11);
                            ctx.V = ((((op1_11 ^ result_11) & (op2_11 ^ result_11)) >> 31) != 0);
                            ARITH_8 = result_11;
                        }
                        ctx.R1 = ARITH_8;
                        // A plain assignment with no flag update, unlike the flag-setting move
                        // blocks around it.
                        ctx.R2 = 1u;
                        /* mov r3, #1 */
                        uint ARITH_9;
                        {
                            uint op1_12 = 1u;
                            uint op2_12 = 0u;
                            uint result_12 = op1_12 + op2_12;
                            ctx.N = ((int)result_12 < 0);
                            ctx.Z = result_12 == 0;
                            ctx.C = (result_12 < op1_12);
                            ctx.V = ((((op1_12 ^ result_12) & (op2_12 ^ result_12)) >> 31) != 0);
                            ARITH_9 = result_12;
                        }
                        ctx.R3 = ARITH_9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                        ctx.R14 = 0x08078669u; // L08078668 + 1
                        // After this call, control falls through to the icon update for the second
                        // entity, since `safeguarded` stays false.
                        Funcs.LowerSpeed(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078668u)) { return; } // L08078668
                    } else {
                        // First entity is type 14: it tries to apply the status to the second
                        // entity.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // 5 S-cycles
                        ctx.R0 = ctx.R5;
                        /* mov r1, r6 */
                        uint ARITH_10;
                        {
                            uint op1_13 = ctx.R6;
                            uint op2_13 = 0u;
                            uint result_13 = op1_13 + op2_13;
                            ctx.N = ((int)result_13 < 0);
                            ctx.Z = result_13 == 0;
                            ctx.C = (result_13 < op1_13);
                            ctx.V = ((((op1_13 ^ result_13) & (op2_13 ^ result_13)) >> 31) != 0);
                            ARITH_10 = result_13;
                        }
                        ctx.R1 = ARITH_10;
                        /* mov r2, #1 */
                        uint ARITH_11;
                        {
                            // R2 = 1 is the third argument to `SafeguardIsActive`, after the two
                            // entities.
                            uint op1_14 = 1u;
                            uint op2_14 = 0u;
                            uint result_14 = op1_14 + op2_14;
                            ctx.N = ((int)result_14 < 0);
                            ctx.Z = result_14 == 0;
                            ctx.C = (result_14 < op1_14);
                            ctx.V = ((((op1_14 ^ result_14) & (op2_14 ^ result_14)) >> 31) != 0);
                            ARITH_11 = result_14;
                        }
                        ctx.R2 = ARITH_11;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                        ctx.R14 = 0x080785CDu; // L080785CC + 1
                        // Called with R0=first entity, R1=second entity, R2=1.
                        Funcs.SafeguardIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080785CCu)) { return; } // L080785CC
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3 S-cycles
                        /* lsl r0, r0, #24 */
                        ctx.R0 = ctx.R0 << 24;
                        /* cmp r0, #0 */
                        {
                            uint op1_15 = ctx.R0;
                            uint op2_15 = 0u;
                            uint result_15 = op1_15 - op2_15;
                            ctx.N = ((int)result_15 < 0);
                            ctx.Z = result_15 == 0;
                            ctx.C = (op1_15 >= op2_15);
                            ctx.V = ((((op1_15 ^ op2_15) & (op1_15 ^ result_15)) >> 31) != 0);
                        }
                        // Safeguard active: nothing more is applied, and the flag suppresses the
                        // icon update.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                            safeguarded = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // 5 S-cycles
                            // Arguments for `EndCurseClassStatus` are R0=first entity, R1=second
                            // entity, R2=1.
                            ctx.R0 = ctx.R5;
                            /* mov r1, r6 */
                            uint ARITH_12;
                            {
                                uint op1_16 = ctx.R6;
                                uint op2_16 = 0u;
                                uint result_16 = op1_16 + op2_16;
                                ctx.N = ((int)result_16 < 0);
                                ctx.Z = result_16 == 0;
                                ctx.C = (result_16 < op1_16);
                                ctx.V = ((((op1_16 ^ result_16) & (op2_16 ^ result_16)) >> 31) != 0);
                                ARITH_12 = result_16;
                            }
                            ctx.R1 = ARITH_12;
                            /* mov r2, #1 */
                            uint ARITH_13;
                            {
                                uint op1_17 = 1u;
                                uint op2_17 = 0u;
                                uint result_17 = op1_17 + op2_17;
                                ctx.N = ((int)result_17 < 0);
                                ctx.Z = result_17 == 0;
                                ctx.C = (result_17 < op1_17);
                                ctx.V = ((((op1_17 ^ result_17) & (op2_17 ^ result_17)) >> 31) != 0);
                                ARITH_13 = result_17;
                            }
                            ctx.R2 = ARITH_13;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                            ctx.R14 = 0x080785DDu; // L080785DC + 1
                            // Runs before the new counters are written below, in that order.
                            Funcs.EndCurseClassStatus(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080785DCu)) { return; } // L080785DC
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3 S-cycles
                            /* mov r0, r6 */
                            uint ARITH_14;
                            {
                                uint op1_18 = ctx.R6;
                                uint op2_18 = 0u;
                                uint result_18 = op1_18 + op2_18;
                                ctx.N = ((int)result_18 < 0);
                                ctx.Z = result_18 == 0;
                                ctx.C = (result_18 < op1_18);
                                ctx.V = ((((op1_18 ^ result_18) & (op2_18 ^ result_18)) >> 31) != 0);
                                ARITH_14 = result_18;
                            }
                            ctx.R0 = ARITH_14;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                            ctx.R14 = 0x080785E3u; // L080785E2 + 1
                            // Called with the second entity in R0; its R0 result is not read,
                            // because R0 is overwritten by the load below.
                            Funcs.sub_8041D48(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080785E2u)) { return; } // L080785E2
                            // R4 here still holds the pointer from first entity offset 0x70, since
                            // this path never replaces it.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1); // 4 S-cycles, 2 N-cycles + idle 1 cycles
                            ctx.R1 = 14u;
                            // Loads a signed halfword at R4+14; R1 is set to 14 first to form the
                            // register-offset address.
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 406853696u);
                            /* lsr r1, r0, #31 */
                            ctx.R1 = ctx.R0 >> 31;
                            // Adding the sign bit before the arithmetic shift makes the halving
                            // round toward zero: 7 gives 3, and -7 gives (-7+1)>>1 = -3, where a
                            // plain shift would give -4.
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = (uint)((int)ctx.R0 >> 1);
                            // Only the low 16 bits of the halved value are stored back to the same
                            // halfword.
                            Memory.Write16(ctx.R4 + 0xE, (ushort)ctx.R0);
                            // Z is taken from the full 32-bit halved value, so an input of 0 or 1
                            // halves to 0.
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                            } else {
                                // A halved value of 0 is raised to 1, so the stored field never
                                // ends at zero on this path.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                                ctx.R0 = 1u;
                                Memory.Write16(ctx.R4 + 0xE, (ushort)ctx.R0);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); // 3 S-cycles, 1 N-cycle + idle 1 cycles
                            // Reads the byte at offset 200 from the second entity's offset-0x70
                            // pointer and tests it for exactly 1.
                            ctx.R1 = ctx.R7;
                            ctx.R1 = ctx.R1 + 200u;
                            ctx.R0 = Memory.Read8(ctx.R1, 3490566157u);
                            ctx.Z = (ctx.R0 - 1u) == 0u;
                            // Byte already 1: the turn count at offsets 203 and 204 is left as it
                            // is.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                            } else {
                                // Any other byte value, including 0 or 2, is set to 1 and new turn
                                // counts are computed.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0); // 5 S-cycles, 2 N-cycles + idle 1 cycles
                                ctx.R0 = 1u;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                // R1 takes a fixed address as the second argument to
                                // `CalculateStatusTurns`; R0 is the second entity and R2 is 1.
                                ctx.R1 = 0x080F4EA4u;
                                /* mov r0, r6 */
                                uint ARITH_15;
                                {
                                    uint op1_19 = ctx.R6;
                                    uint op2_19 = 0u;
                                    uint result_19 = op1_19 + op2_19;
                                    ctx.N = ((int)result_19 < 0);
                                    ctx.Z = result_19 == 0;
                                    ctx.C = (result_19 < op1_19);
                                    ctx.V = ((((op1_19 ^ result_19) & (op2_19 ^ result_19)) >> 31) != 0);
                                    ARITH_15 = result_19;
                                }
                                ctx.R0 = ARITH_15;
                                /* mov r2, #1 */
                                uint ARITH_16;
                                {
                                    uint op1_20 = 1u;
                                    uint op2_20 = 0u;
                                    uint result_20 = op1_20 + op2_20;
                                    ctx.N = ((int)result_20 < 0);
                                    ctx.Z = result_20 == 0;
                                    ctx.C = (result_20 < op1_20);
                                    ctx.V = ((((op1_20 ^ result_20) & (op2_20 ^ result_20)) >> 31) != 0);
                                    ARITH_16 = result_20;
                                }
                                ctx.R2 = ARITH_16;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                                ctx.R14 = 0x0807860Fu; // L0807860E + 1
                                // Its R0 result becomes the stored turn count after adding one.
                                Funcs.CalculateStatusTurns(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807860Eu)) { return; } // L0807860E
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 1, 0, 0); // 4 S-cycles, 2 N-cycles
                                // Example: a result of 3 stores 4 at offset 203. The byte store
                                // keeps only the low 8 bits, so 255 stores 0. Offset 204 is
                                // cleared to 0.
                                ctx.R0 = ctx.R0 + 1u;
                                ctx.R1 = ctx.R7;
                                ctx.R1 = ctx.R1 + 203u;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R1 = ctx.R1 + 1u;
                                ctx.R0 = 0u;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1); // 4 S-cycles, 1 N-cycle + idle 1 cycles
                            // `SubstitutePlaceholderStringTags` gets R0 = a fixed address, R1 =
                            // second entity and R2 = 0, in that order, before the message call
                            // that follows.
                            ctx.R0 = 0x0202DF98u;
                            /* mov r1, r6 */
                            uint ARITH_17;
                            {
                                uint op1_21 = ctx.R6;
                                uint op2_21 = 0u;
                                uint result_21 = op1_21 + op2_21;
                                ctx.N = ((int)result_21 < 0);
                                ctx.Z = result_21 == 0;
                                ctx.C = (result_21 < op1_21);
                                ctx.V = ((((op1_21 ^ result_21) & (op2_21 ^ result_21)) >> 31) != 0);
                                ARITH_17 = result_21;
                            }
                            ctx.R1 = ARITH_17;
                            /* mov r2, #0 */
                            uint ARITH_18;
                            {
                                uint op1_22 = 0u;
                                uint op2_22 = 0u;
                                uint result_22 = op1_22 + op2_22;
                                ctx.N = ((int)result_22 < 0);
                                ctx.Z = result_22 == 0;
                                ctx.C = (result_22 < op1_22);
                                ctx.V = ((((op1_22 ^ result_22) & (op2_22 ^ result_22)) >> 31) != 0);
                                ARITH_18 = result_22;
                            }
                            ctx.R2 = ARITH_18;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                            ctx.R14 = 0x08078627u; // L08078626 + 1
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078626u)) { return; } // L08078626
                            // The 2 idle cycles and the N-cycle charge for the literal-pool load
                            // of the message word.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1); // 4 S-cycles, 1 N-cycle + idle 2 cycles
                            ctx.R0 = 0x080FB004u;
                            // R2 is the word read from a fixed address, passed as the third
                            // argument to the message call.
                            ctx.R2 = Loads.Word(ctx.R0, 472980529u);
                            ctx.R0 = ctx.R5;
                            /* mov r1, r6 */
                            uint ARITH_19;
                            {
                                uint op1_23 = ctx.R6;
                                uint op2_23 = 0u;
                                uint result_23 = op1_23 + op2_23;
                                ctx.N = ((int)result_23 < 0);
                                ctx.Z = result_23 == 0;
                                ctx.C = (result_23 < op1_23);
                                ctx.V = ((((op1_23 ^ result_23) & (op2_23 ^ result_23)) >> 31) != 0);
                                ARITH_19 = result_23;
                            }
                            ctx.R1 = ARITH_19;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                            ctx.R14 = 0x08078633u; // L08078632 + 1
                            // Called with R0=first entity, R1=second entity, R2=loaded word;
                            // unwinding here resumes at the return point as for every other call.
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078632u)) { return; } // L08078632
                            // Charges for the branch that joins the icon-update code below.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1 S-cycle
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                        }
                    }
                    // Reached from the self-boost path and from the status path once it is not
                    // blocked by safeguard.
                    if (!safeguarded) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3 S-cycles
                        /* mov r0, r6 */
                        uint ARITH_20;
                        {
                            uint op1_24 = ctx.R6;
                            uint op2_24 = 0u;
                            uint result_24 = op1_24 + op2_24;
                            ctx.N = ((int)result_24 < 0);
                            ctx.Z = result_24 == 0;
                            ctx.C = (result_24 < op1_24);
                            ctx.V = ((((op1_24 ^ result_24) & (op2_24 ^ result_24)) >> 31) != 0);
                            ARITH_20 = result_24;
                        }
                        ctx.R0 = ARITH_20;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1 S-cycle, 1 N-cycle
                        ctx.R14 = 0x0807866Fu; // L0807866E + 1
                        // Called with the second entity in R0, even on the self-boost path.
                        Funcs.UpdateStatusIconFlags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807866Eu)) { return; } // L0807866E
                    }
                }
            }
            // Shared exit for every path that was not cut short by unwinding.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // 0 S-cycles, 1 N-cycle + idle 2 cycles
            uint popBase = ctx.R13;
            // Restores R4–R7 from the frame saved on entry; R13 points at it again because every
            // call returned through its own pop.
            ctx.R4 = Memory.Read32(popBase + 0u, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
            // The refund is computed from the pop base before R13 moves past the four words.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4); // pop {r4, r5, r6, r7}
            ctx.R13 = popBase + 16u;
            uint popR0Base = ctx.R13;
            // The saved LR is popped into R0, so the caller sees R0 holding the return address,
            // not a callee's result.
            ctx.R0 = Memory.Read32(popR0Base, 1783392844u); // pop {r0}
            ctx.R13 = popR0Base + 4u;
            uint target = ctx.R0;
            // The jump cost depends on the target and whether its Thumb bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A target equal to the entry-time return address is a plain return, and the method
            // just ends.
            if (((target & ~1u) != funcEnd)) {
                // A target inside this routine's own address range cannot be entered mid-method,
                // so it raises an error naming the routine and the pop's address.
                if ((target & ~1u) >= 0x08078596u && (target & ~1u) <= 0x08078677u) { throw Recomp.JumpError("CurseStatusTarget", 0x08078672u, target); }
                // Any other target is handed to `Recomp.IndirectJump` with the current context.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
