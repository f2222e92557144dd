/*
 * Emulates six battle move-action routines using a shared RecompContext register file, the
 * emulated memory bus and Scheduler's cycle counter. Each method charges fetch cycles and lets due
 * scheduler events run at entry. It then pushes R14 and any registers it reuses onto the emulated
 * stack, sets up R0–R3 (and sometimes one stack word) for one or more Funcs helpers, and leaves a
 * result in R0 before popping its frame. Before each helper call, R14 is set to an odd return
 * address. After each call, the method stops early if an unwind cannot resume at that address. The
 * popped return address is compared with the entry R14 to choose between a plain C# return, a
 * JumpError, or Recomp.IndirectJump.
 */
using System;
using static LibRecomp.Loads;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original { 
            /// <summary>
            /// Calls HandleDamagingMove with R0–R2 as received, R3 set to 256 and the caller's R3
            /// moved onto the stack, then reduces the returned R0 to 0 or 1.
            /// </summary>
            public static void FalseSwipeMoveAction(RecompContext ctx) {
                // Despite its name, this holds the entry return address R14 with bit 0 cleared.
                // The epilogue compares the popped return address against it to see whether
                // control simply goes back to the C# caller.
                uint _savedSp = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                // Pending scheduler events run here only when the entry fetch charge has pushed
                // Cycles to or past NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stack = ctx.R13;
                // The eight-byte frame holds R4 at the lower word and R14 above it, matching the
                // epilogue, which reads R4 first and the return address after.
                uint frame = stack - 8u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = stack - 8u;
                // Reserves one extra word below the saved registers. It receives the incoming R3
                // next and is released by the R13 += 4 before the pop.
                ctx.R13 -= 4;
                ctx.R4 = 128;
                // 128 << 1 gives 256, which becomes the R3 argument.
                ctx.R4 = ctx.R4 << 1;
                Memory.Write32(ctx.R13, ctx.R3);
                uint movedValue = ctx.R4;
                uint zero = 0u;
                // Adding zero copies R4 into R3 while setting flags as an add would; for 256 this
                // gives N=0, Z=0, C=0 and V=0.
                uint movedSum = movedValue + zero;
                ctx.N = (int)movedSum < 0;
                ctx.Z = movedSum == 0u;
                ctx.C = movedSum < movedValue;
                ctx.V = (int)((movedValue ^ movedSum) & (zero ^ movedSum)) < 0;
                ctx.R3 = movedSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address 0x0805B399 has bit 0 set; the resume check below uses it with
                // that bit cleared, 0x0805B398.
                ctx.R14 = 0x0805B399;
                Funcs.HandleDamagingMove(ctx);
                // When an unwind is in progress and cannot resume at the address after the call,
                // the method returns at once and its frame is not popped here.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B398)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint result = ctx.R0;
                uint compared = 0u;
                // Compares R0 with zero, so C always ends up set (any value is >= 0) and V always
                // clear.
                uint difference = result - compared;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = result >= compared;
                ctx.V = (int)((result ^ compared) & (result ^ difference)) < 0;
                // A zero result leaves R0 at 0; any other value, such as 0x2A, is replaced by 1,
                // so the caller sees only 0 or 1.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint one = 1u;
                    ctx.N = (int)one < 0;
                    ctx.Z = one == 0u;
                    ctx.R0 = one;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the stack-argument slot so that R13 points at the saved R4.
                ctx.R13 += 4;
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R13 = popBase + 4u;
                uint returnBase = ctx.R13;
                // The saved R14 is popped into R1 rather than the program counter, and the jump is
                // taken from R1, so R1 is overwritten on return.
                ctx.R1 = Memory.Read32(returnBase, 0u);
                ctx.R13 = returnBase + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A match means a return to the address this method was entered with, which the C#
                // caller resumes by itself. A target inside 0x0805B38A..0x0805B3A5 (28 bytes)
                // raises JumpError; any other target goes to Recomp.IndirectJump.
                if ((target & ~1U) != _savedSp) {
                    if ((target & ~1U) - 0x0805B38Au < 28u) {
                        throw Recomp.JumpError("FalseSwipeMoveAction", 0x0805B3A4u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Pushes only R14, passes R0–R3 unchanged to MirrorCoatStatusTarget, and returns 1 in
            /// R0 whatever the helper produced.
            /// </summary>
            public static void MirrorCoatMoveAction(RecompContext ctx) {
                uint _savedSp = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stack = ctx.R13;
                Memory.Write32(stack - 4u, ctx.R14);
                ctx.R13 = stack - 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B3AF;
                Funcs.MirrorCoatStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B3AE)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                uint one = 1u;
                ctx.N = (int)one < 0;
                ctx.Z = one == 0u;
                ctx.R0 = one;
                uint returnBase = ctx.R13;
                // Only the return address was pushed, so the pop reads it directly from the
                // current R13.
                ctx.R1 = Memory.Read32(returnBase, 3044062576u);
                ctx.R13 = returnBase + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1U) != _savedSp) {
                    // Targets in 0x0805B3AA..0x0805B3B3 (10 bytes) raise JumpError.
                    if ((target & ~1U) - 0x0805B3AAu < 10u) {
                        throw Recomp.JumpError("MirrorCoatMoveAction", 0x0805B3B2u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Calls BoostOffensiveStat and then BoostDefensiveStat with the same first two
            /// arguments and the same loaded word in R2, then returns 1.
            /// </summary>
            public static void CalmMindMoveAction(RecompContext ctx) {
                uint _savedSp = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stack = ctx.R13;
                // Saves R4, R5, R6 and R14 in ascending order. R4–R6 carry values across both
                // calls and are restored from this frame before returning.
                uint frame = stack - 16u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 0x4, ctx.R5);
                Memory.Write32(frame + 0x8, ctx.R6);
                Memory.Write32(frame + 0xC, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = stack - 16u;
                // Entry R0 and R1 are kept in R5 and R6 to rebuild the arguments for the second
                // call; R1 is still the entry value for the first call.
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R0 = 0x08106A50;
                // Loads the word at 0x08106A50 into R4. It is passed in R2 to both helpers, which
                // relies on R4 surviving the first call.
                ctx.R4 = Word(ctx.R0, 471997474u);
                ctx.R0 = ctx.R5;
                uint firstValue = ctx.R4;
                uint firstZero = 0u;
                uint firstSum = firstValue + firstZero;
                // This add-zero sets only C and V. N and Z come from the move of 1 that follows,
                // so after the sequence N=0 and Z=0.
                ctx.C = firstSum < firstValue;
                ctx.V = (int)((firstValue ^ firstSum) & (firstZero ^ firstSum)) < 0;
                ctx.R2 = firstSum;
                uint firstOne = 1u;
                ctx.N = (int)firstOne < 0;
                ctx.Z = firstOne == 0u;
                ctx.R3 = firstOne;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B3C9;
                // Arguments here are R0 = entry R0, R1 = entry R1, R2 = loaded word, and R3 = 1.
                Funcs.BoostOffensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B3C8)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Restores R0 and R1 from R5 and R6, since the first call may have changed them.
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R6;
                uint secondValue = ctx.R4;
                uint secondZero = 0u;
                uint secondSum = secondValue + secondZero;
                ctx.C = secondSum < secondValue;
                ctx.V = (int)((secondValue ^ secondSum) & (secondZero ^ secondSum)) < 0;
                ctx.R2 = secondSum;
                uint secondOne = 1u;
                ctx.N = (int)secondOne < 0;
                ctx.Z = secondOne == 0u;
                ctx.R3 = secondOne;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B3D5;
                Funcs.BoostDefensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B3D4)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                uint one = 1u;
                ctx.N = (int)one < 0;
                ctx.Z = one == 0u;
                ctx.R0 = one;
                uint popBase = ctx.R13;
                // Pops R4–R6 in the order they were pushed; the fourth word, the return address,
                // is popped into R1 separately.
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R5 = Memory.Read32(popBase + 0x4, 1191724808u);
                ctx.R6 = Memory.Read32(popBase + 0x8, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 12u;
                uint returnBase = ctx.R13;
                ctx.R1 = Memory.Read32(returnBase, 1783654992u);
                ctx.R13 = returnBase + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1U) != _savedSp) {
                    // Targets in 0x0805B3B6..0x0805B3DF (42 bytes) raise JumpError.
                    if ((target & ~1U) - 0x0805B3B6u < 42u) {
                        throw Recomp.JumpError("CalmMindMoveAction", 0x0805B3DAu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Same setup and call as FalseSwipeMoveAction, but R0 is set to 1 whatever
            /// HandleDamagingMove returns.
            /// </summary>
            public static void HiddenPowerMoveAction(RecompContext ctx) {
                uint _savedSp = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stack = ctx.R13;
                uint frame = stack - 8u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = stack - 8u;
                ctx.R13 -= 4;
                ctx.R4 = 128;
                ctx.R4 = ctx.R4 << 1;
                // The caller's R3 becomes the stack-word argument, and R3 is then replaced by 256.
                Memory.Write32(ctx.R13, ctx.R3);
                uint movedValue = ctx.R4;
                uint zero = 0u;
                uint movedSum = movedValue + zero;
                ctx.N = (int)movedSum < 0;
                ctx.Z = movedSum == 0u;
                ctx.C = movedSum < movedValue;
                ctx.V = (int)((movedValue ^ movedSum) & (zero ^ movedSum)) < 0;
                ctx.R3 = movedSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B3F1;
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B3F0)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // The damage call's R0 is discarded here.
                uint one = 1u;
                ctx.N = (int)one < 0;
                ctx.Z = one == 0u;
                ctx.R0 = one;
                ctx.R13 += 4;
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R13 = popBase + 4u;
                uint returnBase = ctx.R13;
                ctx.R1 = Memory.Read32(returnBase, 0u);
                ctx.R13 = returnBase + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1U) != _savedSp) {
                    // Targets in 0x0805B3E2..0x0805B3F9 (24 bytes) raise JumpError.
                    if ((target & ~1U) - 0x0805B3E2u < 24u) {
                        throw Recomp.JumpError("HiddenPowerMoveAction", 0x0805B3F8u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Calls HandleDamagingMove. If that returns nonzero, it calls sub_805727C, and when
            /// that result's low byte is nonzero, it calls BoostOffensiveStat and may set a flag
            /// byte. R0 ends as 1 when the damage call returned nonzero, otherwise 0.
            /// </summary>
            public static void MetalClawMoveAction(RecompContext ctx) {
                uint _savedSp = ctx.R14 & ~1U;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stack = ctx.R13;
                // The five-word frame holds R4–R7 and R14, and one more word is reserved below it
                // for a stack argument.
                uint frame = stack - 20u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 0x4, ctx.R5);
                Memory.Write32(frame + 0x8, ctx.R6);
                Memory.Write32(frame + 0xC, ctx.R7);
                Memory.Write32(frame + 0x10, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = stack - 20u;
                ctx.R13 -= 4;
                // R5 keeps entry R0 and R7 keeps entry R3 for later calls. R6 holds the result and
                // starts at 0.
                ctx.R5 = ctx.R0;
                ctx.R7 = ctx.R3;
                // After pushing 20 bytes and reserving 4, R13 + 0x18 equals the entry R13. The
                // word there is copied into the new slot as HandleDamagingMove's stack argument.
                ctx.R0 = Word(ctx.R13 + 0x18, 595600256u);
                ctx.R6 = 0;
                // R3 becomes 256, while R1 and R2 pass through from entry.
                ctx.R3 = 128;
                ctx.R3 = ctx.R3 << 1;
                Memory.Write32(ctx.R13, ctx.R0);
                uint attackerValue = ctx.R5;
                uint zero = 0u;
                uint attackerSum = attackerValue + zero;
                ctx.N = (int)attackerSum < 0;
                ctx.Z = attackerSum == 0u;
                ctx.C = attackerSum < attackerValue;
                ctx.V = (int)((attackerValue ^ attackerSum) & (zero ^ attackerSum)) < 0;
                ctx.R0 = attackerSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B415;
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B414)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint damageResult = ctx.R0;
                // Only Z is updated from the returned R0.
                ctx.Z = damageResult == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                    // From this point the result is 1, even if the later steps are skipped.
                    ctx.R6 = 0x1;
                    ctx.R0 = 0x080F4DCE;
                    ctx.R1 = 0;
                    // R2 is the signed 16-bit value at 0x080F4DCE; for example, a stored 0xFFF6
                    // becomes 0xFFFFFFF6.
                    ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 472456233u);
                    ctx.R0 = ctx.R5;
                    uint targetValue = ctx.R5;
                    uint targetZero = 0u;
                    uint targetSum = targetValue + targetZero;
                    ctx.N = (int)targetSum < 0;
                    ctx.Z = targetSum == 0u;
                    ctx.C = targetSum < targetValue;
                    ctx.V = (int)((targetValue ^ targetSum) & (targetZero ^ targetSum)) < 0;
                    ctx.R1 = targetSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805B429;
                    Funcs.sub_805727C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B428)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the returned R0, so a return
                    // of 0x100 counts as zero and skips the boost.
                    ctx.R0 = ctx.R0 << 24;
                    uint shifted = ctx.R0;
                    ctx.Z = shifted == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        // Reads the word at offset 112 from entry R0 before BoostOffensiveStat
                        // runs; R4 keeps it across that call.
                        ctx.R4 = Word(ctx.R5 + 112, 472456233u);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R5;
                        uint statValue = ctx.R7;
                        uint statZero = 0u;
                        uint statSum = statValue + statZero;
                        ctx.C = statSum < statValue;
                        ctx.V = (int)((statValue ^ statSum) & (statZero ^ statSum)) < 0;
                        // R2 is entry R3 (kept in R7) and R3 is 1; R0 and R1 are both entry R0.
                        ctx.R2 = statSum;
                        uint one = 1u;
                        ctx.N = (int)one < 0;
                        ctx.Z = one == 0u;
                        ctx.R3 = one;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0805B43D;
                        Funcs.BoostOffensiveStat(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B43C)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // Points 251 bytes past the loaded word. The byte there is set to R6,
                        // which is 1, only when it reads as zero, so an existing nonzero value is
                        // kept.
                        ctx.R4 += 251;
                        ctx.R0 = Memory.Read8(ctx.R4, 3506491648u);
                        uint MoveActionResult = ctx.R0;
                        ctx.Z = MoveActionResult == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R4, (byte)ctx.R6);
                        }
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // Returns R6: 0 when HandleDamagingMove returned 0, otherwise 1, whether or not
                // the boost ran.
                uint resultValue = ctx.R6;
                uint resultZero = 0u;
                uint resultSum = resultValue + resultZero;
                ctx.N = (int)resultSum < 0;
                ctx.Z = resultSum == 0u;
                ctx.C = resultSum < resultValue;
                ctx.V = (int)((resultValue ^ resultSum) & (resultZero ^ resultSum)) < 0;
                ctx.R0 = resultSum;
                // Releases the stack-argument slot before popping R4–R7.
                ctx.R13 += 4;
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R5 = Memory.Read32(popBase + 0x4, 1191724808u);
                ctx.R6 = Memory.Read32(popBase + 0x8, 1191724808u);
                ctx.R7 = Memory.Read32(popBase + 0xC, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16u;
                uint returnBase = ctx.R13;
                ctx.R1 = Memory.Read32(returnBase, 1305365966u);
                ctx.R13 = returnBase + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1U) != _savedSp) {
                    // Targets in 0x0805B3FE..0x0805B453 (86 bytes) raise JumpError.
                    if ((target & ~1U) - 0x0805B3FEu < 86u) {
                        throw Recomp.JumpError("MetalClawMoveAction", 0x0805B44Eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Passes entry R0, R1 and R3 along with R2 = 1 to InfatuateStatusTarget and returns 1.
            /// </summary>
            public static void AttractMoveAction(RecompContext ctx) {
                uint _savedSp = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stack = ctx.R13;
                Memory.Write32(stack - 4u, ctx.R14);
                ctx.R13 = stack - 4u;
                uint argument = 1u;
                ctx.N = (int)argument < 0;
                ctx.Z = argument == 0u;
                ctx.R2 = argument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B45D;
                Funcs.InfatuateStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B45C)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                uint one = 1u;
                ctx.N = (int)one < 0;
                ctx.Z = one == 0u;
                ctx.R0 = one;
                uint returnBase = ctx.R13;
                ctx.R1 = Memory.Read32(returnBase, 0u);
                ctx.R13 = returnBase + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1U) != _savedSp) {
                    // Targets in 0x0805B456..0x0805B461 (12 bytes) raise JumpError.
                    if ((target & ~1U) - 0x0805B456u < 12u) {
                        throw Recomp.JumpError("AttractMoveAction", 0x0805B460u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
