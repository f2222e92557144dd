/*
 * Runs guest CPU code against a RecompContext: registers live in ctx.R0–R14, R13 is the stack
 * pointer into emulated memory, and R14 carries the return address. Each method charges
 * Scheduler.Cycles block by block and runs pending events on entry. It saves callee-saved
 * registers on the emulated stack, calls other Funcs members with arguments in R0–R3 plus stack
 * slots, and returns its result in R0. Before each call it loads R14 with a resume address, and
 * after the call it checks IsUnwinding and TryResumeAt. Each epilogue pops the saved registers and
 * a return target, returning normally when that target matches the entry R14 and otherwise
 * throwing JumpError or calling IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Sets N from bit 31, sets Z only for zero, clears C and V, and returns the value
            /// unchanged so one call can both assign and set flags; for example 0x80000000 gives
            /// N=true and Z=false.
            /// </summary>
            private static uint MovsWithFlags(RecompContext ctx, uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.C = false;
                ctx.V = false;
                return value;
            }

            /// <summary>
            /// Inputs R0–R3 are kept in R9, R6, R5 and R8. If sub_806F4A4 reports a zero low byte,
            /// it shows a message through TryDisplayDungeonLoggableMessage3_Async and returns 0.
            /// Otherwise it calls sub_806F370_Async with 9999 in R2 and a six-word stack block, and
            /// returns 1 if the flag byte at SP+24 is still zero afterwards, else 0.
            /// </summary>
            public static void sub_80595EC(RecompContext ctx) {
                // The low bit is masked off so the epilogue can compare the popped target with
                // this address whatever that bit holds.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(9, 3, 3, 0, 0);
                // Pending scheduler events are handled before the body once the cycle count
                // reaches the next event deadline.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }

                // Pushes R4–R7 and R14 (20 bytes); the epilogue pops these slots in the same
                // order, so the two layouts must stay in step.
                ctx.R13 -= 20;
                uint address;
                address = ctx.R13 + 0;
                Write32(address, ctx.R4);
                address = ctx.R13 + 4;
                Write32(address, ctx.R5);
                address = ctx.R13 + 8;
                Write32(address, ctx.R6);
                address = ctx.R13 + 12;
                Write32(address, ctx.R7);
                address = ctx.R13 + 16;
                Write32(address, ctx.R14);
                // A single SequentialSaving deduction covers the whole five-word burst at R13.
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 5);
                // R8 and R9 are saved through R6 and R7 because both are overwritten below (R9
                // takes input R0, R8 takes input R3) and the epilogue restores them.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                ctx.R13 -= 8;
                address = ctx.R13 + 0;
                Write32(address, ctx.R6);
                address = ctx.R13 + 4;
                Write32(address, ctx.R7);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
                // Reserves 28 bytes: SP+0 to SP+20 hold six outgoing stack arguments and SP+24
                // holds a one-byte flag.
                ctx.R13 -= 28;
                ctx.R9 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R5 = ctx.R2;
                ctx.R8 = ctx.R3;
                // R7 stays 0 and is reused to clear the flag byte and to fill two zero argument
                // slots later.
                ctx.R7 = 0;
                ctx.R0 = ctx.R13;
                ctx.R0 += 24;
                Write8(ctx.R0, (byte)ctx.R7);
                // GetMoveType receives input R2.
                ctx.R0 = MovsWithFlags(ctx, ctx.R5);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134583819u;
                Funcs.GetMoveType(ctx);
                if (IsUnwinding && !TryResumeAt(134583818u)) {
                    return;
                }

                Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                // Keeps only the low byte of the result, for example 0x1234 becomes 0x34.
                ctx.R1 = ctx.R0;
                ctx.R1 <<= 24;
                ctx.R1 >>= 24;
                // sub_806F4A4 receives input R1 in R0 and the move-type byte in R1.
                ctx.R0 = MovsWithFlags(ctx, ctx.R6);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134583831u;
                Funcs.sub_806F4A4(ctx);
                if (IsUnwinding && !TryResumeAt(134583830u)) {
                    return;
                }

                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only bits 0–7 decide the branch: after the 24-bit left shift Z is set exactly
                // when they were zero, so a result of 0x100 takes the zero path.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = MovsWithFlags(ctx, ctx.R5);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134583863u;
                    Funcs.GetMoveType(ctx);
                    if (IsUnwinding && !TryResumeAt(134583862u)) {
                        return;
                    }

                    Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
                    // The move-type byte is kept in R4 for the stack slot at SP+4.
                    ctx.R4 = ctx.R0;
                    ctx.R4 <<= 24;
                    ctx.R4 >>= 24;
                    // GetDungeonExitReasonFromMoveOrItem receives input R2 and input R3.
                    ctx.R0 = MovsWithFlags(ctx, ctx.R5);
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134583877u;
                    Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
                    if (IsUnwinding && !TryResumeAt(134583876u)) {
                        return;
                    }

                    Scheduler.Cycles += 1 + ROMFetch(7, 3, 3, 4, 1);
                    // Sign-extends the low halfword, so 0xFFFF becomes 0xFFFFFFFF (-1) and 0x7FFF
                    // stays 0x7FFF.
                    ctx.R0 <<= 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    // Stack block: [SP] is the address of the flag byte, [SP+4] the move type,
                    // [SP+8] the sign-extended result, [SP+12] 0, [SP+16] 1, [SP+20] 0; registers
                    // carry input R0, input R1, 9999 and 1.
                    ctx.R2 = 9999;
                    ctx.R1 = ctx.R13;
                    ctx.R1 += 24;
                    address = ctx.R13 + 0x0U;
                    Write32(address, ctx.R1);
                    address = ctx.R13 + 0x4U;
                    Write32(address, ctx.R4);
                    address = ctx.R13 + 0x8U;
                    Write32(address, ctx.R0);
                    address = ctx.R13 + 0xCU;
                    Write32(address, ctx.R7);
                    ctx.R0 = 0x1;
                    address = ctx.R13 + 0x10U;
                    Write32(address, ctx.R0);
                    address = ctx.R13 + 0x14U;
                    Write32(address, ctx.R7);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = MovsWithFlags(ctx, ctx.R6);
                    ctx.R3 = 0x1;
                    // N and Z are cleared before the call; C and V keep the false values
                    // MovsWithFlags left.
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134583909u;
                    Funcs.sub_806F370_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134583908u)) {
                        return;
                    }

                    Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    // The callee was given the flag byte's address at [SP], so the byte read here
                    // reflects whatever it wrote there.
                    ctx.R1 = ctx.R13 + 24;
                    ctx.R2 = 0;
                    ctx.R0 = ctx.R1;
                    ctx.R0 = Read8(ctx.R0, 3506491648u);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    // A nonzero byte leaves R2 at 0 and a zero byte sets R2 to 1; that value
                    // overwrites the flag, so flag 0 yields 1 and any nonzero flag yields 0.
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0x1;
                        ctx.N = false;
                        ctx.Z = false;
                    }

                    Scheduler.Cycles += 1 + ROMFetch(0, 1, 1, 0, 1);
                    Write8(ctx.R1, (byte)ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R0 += 24;
                    // The byte just stored becomes the return value in R0.
                    ctx.R0 = Read8(ctx.R0, 3155737624u);
                }
                else {
                    // Zero path: R2 gets the word that Word reads at a fixed address, and R0 and
                    // R1 carry inputs R0 and R1 to the message call.
                    Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135261068u;
                    ctx.R2 = Word(ctx.R0, 472980529u);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = MovsWithFlags(ctx, ctx.R6);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134583849u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134583848u)) {
                        return;
                    }

                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Returns 0 with Z set, matching the flags a move of zero would leave.
                    ctx.R0 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                // Frees the 28-byte locals, pops two words into R3/R4 and moves them to R8/R9,
                // pops R4–R7, then pops the return target into R1, mirroring the prologue in
                // reverse.
                Scheduler.Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
                ctx.R13 += 28;
                address = ctx.R13 + 0x0U;
                ctx.R3 = Read32(address, 1184974497u);
                address = ctx.R13 + 0x4U;
                ctx.R4 = Read32(address, 1184974497u);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
                ctx.R13 += 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                address = ctx.R13 + 0x0U;
                ctx.R4 = Read32(address, 1191724808u);
                address = ctx.R13 + 0x4U;
                ctx.R5 = Read32(address, 1191724808u);
                address = ctx.R13 + 0x8U;
                ctx.R6 = Read32(address, 1191724808u);
                address = ctx.R13 + 0xCU;
                ctx.R7 = Read32(address, 1191724808u);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 += 16;
                address = ctx.R13 + 0x0U;
                ctx.R1 = Read32(address, 0u);
                ctx.R13 += 4;
                uint branchTarget = ctx.R1;
                Scheduler.Cycles += JumpCycles(branchTarget, (branchTarget & 1u) != 0);
                // A target equal to the entry return address just ends the method.
                if ((branchTarget & ~1u) != returnAddress) {
                    // The unsigned subtraction tests membership in the 158-byte span starting at
                    // 134583790, since targets below it wrap to large values; a target inside
                    // throws JumpError and any other one goes to IndirectJump.
                    if ((branchTarget & ~1u) - 134583790u < 158u) {
                        throw JumpError("sub_80595EC", 134583940u, branchTarget);
                    }
                    else {
                        IndirectJump(ctx, branchTarget);
                    }
                }
            }

            /// <summary>
            /// Inputs R0–R3 are kept in R5, R8, R6 and R7. Depending on GetApparentWeather and
            /// MoveMatchesBideClassStatus it either sets a charge status and returns 1, or calls
            /// HandleDamagingMove with a base value from memory that is halved for weather values
            /// 2, 4 and 5, calls sub_8079764, and returns 1 for a nonzero damage result, else 0.
            /// </summary>
            public static void SolarBeamMoveAction(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(6, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }

                // Pushes R4–R7 and R14, then R8 through R7, then reserves 4 bytes for the single
                // outgoing stack argument.
                ctx.R13 -= 20;
                uint address;
                address = ctx.R13 + 0;
                Write32(address, ctx.R4);
                address = ctx.R13 + 4;
                Write32(address, ctx.R5);
                address = ctx.R13 + 8;
                Write32(address, ctx.R6);
                address = ctx.R13 + 12;
                Write32(address, ctx.R7);
                address = ctx.R13 + 16;
                Write32(address, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 5);
                ctx.R7 = ctx.R8;
                ctx.R13 -= 4;
                address = ctx.R13 + 0;
                Write32(address, ctx.R7);
                ctx.R13 -= 4;
                ctx.R5 = ctx.R0;
                ctx.R8 = ctx.R1;
                ctx.R6 = ctx.R2;
                ctx.R7 = MovsWithFlags(ctx, ctx.R3);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134583969u;
                // GetApparentWeather receives the unchanged input R0.
                Funcs.GetApparentWeather(ctx);
                if (IsUnwinding && !TryResumeAt(134583968u)) {
                    return;
                }

                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                // The weather byte stays in R4, which drives both the branch below and the halving
                // check.
                ctx.R4 = ctx.R0 >> 24;
                // A weather value of 1 skips the Bide check and goes straight to the damage path.
                ctx.Z = ctx.R4 - 1 == 0;
                bool charge = false;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = MovsWithFlags(ctx, ctx.R6);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134583985u;
                    // Receives input R0 and input R2; a zero low byte in the result selects the
                    // charge path, nonzero goes on to damage.
                    Funcs.MoveMatchesBideClassStatus(ctx);
                    if (IsUnwinding && !TryResumeAt(134583984u)) {
                        return;
                    }

                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        charge = true;
                    }
                }

                if (!charge) {
                    Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 135221064u;
                    ctx.R3 = Word(ctx.R0, 3489910787u);
                    bool halve = true;
                    // Values 2, 4 and 5 halve the base value; any other value, including 1, keeps
                    // it whole.
                    ctx.Z = ctx.R4 - 2 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R4 - 4 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R4 - 5 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                halve = false;
                            }
                        }
                    }

                    if (halve) {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Signed halving that rounds toward zero: adding bit 31 before the
                        // arithmetic shift makes 7 give 3 and -7 give (-7+1)>>1 = -3 instead of
                        // -4.
                        ctx.R0 = ctx.R3 >> 31;
                        ctx.R0 = ctx.R3 + ctx.R0;
                        ctx.R3 = (uint)((int)ctx.R0 >> 1);
                    }

                    Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                    // The fifth argument at [SP] is input R3; R0–R2 carry inputs R0, R1 and R2,
                    // and R3 holds the possibly halved value.
                    address = ctx.R13 + 0x0U;
                    Write32(address, ctx.R7);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R8;
                    ctx.R2 = MovsWithFlags(ctx, ctx.R6);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134584025u;
                    Funcs.HandleDamagingMove(ctx);
                    if (IsUnwinding && !TryResumeAt(134584024u)) {
                        return;
                    }

                    Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                    // R4 becomes 1 for any nonzero result and 0 for zero, because -R0 | R0 has bit
                    // 31 set whenever R0 is nonzero: 5 gives 1, 0 gives 0, 0x80000000 gives 1.
                    ctx.R1 = 0u - ctx.R0;
                    ctx.R1 |= ctx.R0;
                    ctx.R4 = ctx.R1 >> 31;
                    ctx.R0 = MovsWithFlags(ctx, ctx.R5);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134584037u;
                    // sub_8079764 receives input R0; its result is discarded because R4 already
                    // holds the return value.
                    Funcs.sub_8079764(ctx);
                    if (IsUnwinding && !TryResumeAt(134584036u)) {
                        return;
                    }

                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Charge path: a word read at another fixed address goes to [SP]; R0 and R1
                    // both carry input R0, R2 is 2 and R3 is input R2.
                    Scheduler.Cycles += 2 + ROMFetch(6, 1, 1, 2, 1);
                    ctx.R0 = 135245028u;
                    ctx.R0 = Word(ctx.R0, 472390696u);
                    address = ctx.R13 + 0x0U;
                    Write32(address, ctx.R0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R5;
                    ctx.R2 = 0x2;
                    ctx.R3 = MovsWithFlags(ctx, ctx.R6);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134584063u;
                    Funcs.SetChargeStatusTarget(ctx);
                    if (IsUnwinding && !TryResumeAt(134584062u)) {
                        return;
                    }

                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // The charge path always returns 1.
                    ctx.R4 = 0x1;
                }

                // Moves R4 into R0 as the result, pops the saved R8 through R3, pops R4–R7, then
                // pops the return target.
                Scheduler.Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
                ctx.R0 = MovsWithFlags(ctx, ctx.R4);
                ctx.R13 += 4;
                address = ctx.R13 + 0x0U;
                ctx.R3 = Read32(address, 3169893616u);
                ctx.R13 += 4;
                ctx.R8 = ctx.R3;
                address = ctx.R13 + 0x0U;
                ctx.R4 = Read32(address, 1191724808u);
                address = ctx.R13 + 0x4U;
                ctx.R5 = Read32(address, 1191724808u);
                address = ctx.R13 + 0x8U;
                ctx.R6 = Read32(address, 1191724808u);
                address = ctx.R13 + 0xCU;
                ctx.R7 = Read32(address, 1191724808u);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 += 16;
                address = ctx.R13 + 0x0U;
                ctx.R1 = Read32(address, 0u);
                ctx.R13 += 4;
                uint branchTarget = ctx.R1;
                Scheduler.Cycles += JumpCycles(branchTarget, (branchTarget & 1u) != 0);
                if ((branchTarget & ~1u) != returnAddress) {
                    // Same target check as the first method, here over the 134-byte span starting
                    // at 134583950.
                    if ((branchTarget & ~1u) - 134583950u < 134u) {
                        throw JumpError("SolarBeamMoveAction", 134584076u, branchTarget);
                    }
                    else {
                        IndirectJump(ctx, branchTarget);
                    }
                }
            }

            /// <summary>
            /// Inputs R0–R3 are kept in R9, R10, R6 and R8. It follows the first method's nonzero
            /// path with no sub_806F4A4 gate: GetMoveType and GetDungeonExitReasonFromMoveOrItem
            /// feed sub_806F370_Async. R2 there comes from a signed halfword in memory instead of a
            /// constant, and it returns 1 if the flag byte stays zero, else 0.
            /// </summary>
            public static void SonicboomMoveAction(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(10, 3, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }

                // Pushes R4–R6 and R14, then R8–R10 through R4–R6, since R8, R9 and R10 are all
                // overwritten with inputs below.
                ctx.R13 -= 16;
                uint address;
                address = ctx.R13 + 0;
                Write32(address, ctx.R4);
                address = ctx.R13 + 4;
                Write32(address, ctx.R5);
                address = ctx.R13 + 8;
                Write32(address, ctx.R6);
                address = ctx.R13 + 12;
                Write32(address, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R6 = ctx.R10;
                ctx.R5 = ctx.R9;
                ctx.R4 = ctx.R8;
                ctx.R13 -= 12;
                address = ctx.R13 + 0;
                Write32(address, ctx.R4);
                address = ctx.R13 + 4;
                Write32(address, ctx.R5);
                address = ctx.R13 + 8;
                Write32(address, ctx.R6);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 3);
                // Same 28-byte layout as the first method: six argument words then the flag byte
                // at SP+24.
                ctx.R13 -= 28;
                ctx.R9 = ctx.R0;
                ctx.R10 = ctx.R1;
                ctx.R6 = ctx.R2;
                ctx.R8 = ctx.R3;
                ctx.R5 = 0;
                ctx.R0 = ctx.R13;
                ctx.R0 += 24;
                Write8(ctx.R0, (byte)ctx.R5);
                ctx.R0 = MovsWithFlags(ctx, ctx.R6);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134584117u;
                Funcs.GetMoveType(ctx);
                if (IsUnwinding && !TryResumeAt(134584116u)) {
                    return;
                }

                Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
                ctx.R4 <<= 24;
                ctx.R4 >>= 24;
                ctx.R0 = MovsWithFlags(ctx, ctx.R6);
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134584131u;
                Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
                if (IsUnwinding && !TryResumeAt(134584130u)) {
                    return;
                }

                Scheduler.Cycles += 2 + ROMFetch(7, 3, 4, 4, 2);
                ctx.R0 <<= 16;
                uint shifted = (uint)((int)ctx.R0 >> 16);
                // The low 16 bits are zero after the left shift, so C always ends up false here.
                ctx.C = (ctx.R0 & 0x8000u) != 0;
                ctx.R0 = shifted;
                ctx.R1 = 135221116u;
                ctx.R3 = 0;
                // With R3 at 0 this reads the signed halfword at the fixed address itself, so
                // 0xFFFF arrives as -1.
                ctx.R2 = SignedHalfword(ctx.R1 + ctx.R3, 2432733440u);
                ctx.R1 = ctx.R13;
                ctx.R1 += 24;
                // Same stack block as the first method, with R5 supplying the zeros at SP+12 and
                // SP+20.
                address = ctx.R13 + 0x0U;
                Write32(address, ctx.R1);
                address = ctx.R13 + 0x4U;
                Write32(address, ctx.R4);
                address = ctx.R13 + 0x8U;
                Write32(address, ctx.R0);
                address = ctx.R13 + 0xCU;
                Write32(address, ctx.R5);
                ctx.R0 = 0x1;
                address = ctx.R13 + 0x10U;
                Write32(address, ctx.R0);
                address = ctx.R13 + 0x14U;
                Write32(address, ctx.R5);
                // Register arguments are input R0, input R1, the halfword above and 1.
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R10;
                ctx.R3 = 0x1;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134584167u;
                Funcs.sub_806F370_Async(ctx);
                if (IsUnwinding && !TryResumeAt(134584166u)) {
                    return;
                }

                Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = ctx.R13 + 24;
                ctx.R2 = 0;
                ctx.R0 = ctx.R1;
                ctx.R0 = Read8(ctx.R0, 3506491648u);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                // Same inversion as the first method: a zero flag stores and returns 1, any
                // nonzero flag stores and returns 0.
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 0x1;
                    ctx.N = false;
                    ctx.Z = false;
                }

                // After reading the result, frees the locals, pops three words into R8–R10 through
                // R3–R5, pops R4–R6, then pops the return target.
                Scheduler.Cycles += 4 + ROMFetch(2, 1, 4, 1, 3);
                Write8(ctx.R1, (byte)ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R0 += 24;
                ctx.R0 = Read8(ctx.R0, 3157834808u);
                ctx.R13 += 28;
                address = ctx.R13 + 0x0U;
                ctx.R3 = Read32(address, 1184974497u);
                address = ctx.R13 + 0x4U;
                ctx.R4 = Read32(address, 1184974497u);
                address = ctx.R13 + 0x8U;
                ctx.R5 = Read32(address, 1184974497u);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 3);
                ctx.R13 += 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                address = ctx.R13 + 0x0U;
                ctx.R4 = Read32(address, 1191724808u);
                address = ctx.R13 + 0x4U;
                ctx.R5 = Read32(address, 1191724808u);
                address = ctx.R13 + 0x8U;
                ctx.R6 = Read32(address, 1191724808u);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 3);
                ctx.R13 += 12;
                address = ctx.R13 + 0x0U;
                ctx.R1 = Read32(address, 0u);
                ctx.R13 += 4;
                uint branchTarget = ctx.R1;
                Scheduler.Cycles += JumpCycles(branchTarget, (branchTarget & 1u) != 0);
                if ((branchTarget & ~1u) != returnAddress) {
                    // The span checked here is the 122 bytes starting at 134584086.
                    if ((branchTarget & ~1u) - 134584086u < 122u) {
                        throw JumpError("SonicboomMoveAction", 134584200u, branchTarget);
                    }
                    else {
                        IndirectJump(ctx, branchTarget);
                    }
                }
            }
        }
    }
}
