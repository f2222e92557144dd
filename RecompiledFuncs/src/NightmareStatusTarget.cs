/*
 * Two Thumb-style routines run against the shared RecompContext registers, emulated memory and the
 * global Scheduler cycle count. Each saves R4–R7, LR, R8 and R9 on the emulated stack and asks
 * CannotSleep about the target. When the low byte of that answer is zero, it updates a status byte
 * at offset 168 and a turn byte at offset 169 of the record whose pointer is read from offset 112
 * of the second argument, then logs a message and calls UpdateStatusIconFlags. Each nested call is
 * followed by an unwind check that can end the method at once. The epilogue restores registers and
 * uses the popped return address to choose between returning and IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments arrive in R0, R1 and R2, where R2 is the turn value written at offset 169. The
        /// status byte is set to 3 unless CannotSleep answers nonzero or the byte already holds 2.
        /// On exit R8 and R9 are restored, but R0 holds the popped return address, not a computed
        /// result.
        /// </summary>
        public static void NightmareStatusTarget(RecompContext ctx) {
            // The entry LR with the Thumb bit cleared; the epilogue compares the popped return
            // address against it to tell a plain return from a redirected one.
            uint jump_target = (ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(10,2,2,0,0);
            // This is the only HandleEvents check in the method; cycles added later in the body
            // are not tested against NextEvent here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, r7, lr}
            uint pushSp = ctx.R13;
            // Five words go upward from SP-20, so R4 sits at the lowest address and LR at SP-4;
            // the final pops read them back in this order.
            uint pushBase = pushSp - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            // The block store's timing is adjusted through SequentialSaving for the five words at
            // pushBase; the pops at the end make the same adjustment for their two and four words.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = pushSp - 20u;
            // mov r7, r9; mov r6, r8; push {r6, r7}
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint highSp = ctx.R13;
            uint highBase = highSp - 8u;
            Memory.Write32(highBase, ctx.R6);
            Memory.Write32(highBase + 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highBase, 2);
            ctx.R13 = highSp - 8u;
            // From here on, R7 holds the first argument, R5 the second and R8 the third. These are
            // registers this routine saved, and the code below relies on them keeping their values
            // across the nested calls.
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R8 = ctx.R2;
            // R9 starts at 0 and becomes 1 only on the already-affected path; it later decides
            // which of two message addresses is read.
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            // Copies the first argument into R0 as an add of 0. With a zero addend, C and V always
            // come out false. N and Z are then taken from the constant 1 moved into R3.
            uint userValue = ctx.R7;
            uint userAddend = 0u;
            uint userSum = userValue + userAddend;
            ctx.C = userSum < userValue;
            ctx.V = (int)((userValue ^ userSum) & (userAddend ^ userSum)) < 0;
            ctx.R0 = userSum;
            // CannotSleep receives R0 = first argument, R1 = second argument (still untouched), R2
            // = 1 and R3 = 1; NappingStatusTarget passes R2 = 0 instead.
            ctx.R2 = 1u;
            uint checkArg = 1u;
            ctx.N = (int)checkArg < 0;
            ctx.Z = checkArg == 0u;
            ctx.R3 = checkArg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return-address literal has its low bit set; TryResumeAt is given the same value
            // with that bit cleared (134700505 → 134700504).
            ctx.R14 = 134700505u;
            Funcs.CannotSleep(ctx);
            // When an unwind is in progress and cannot resume at this point, the method returns
            // without running the epilogue, so R13 is left below the pushed registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700504u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so only bits 0–7 decide
            // the branch; for example, a return of 0x100 becomes 0 and counts as zero.
            ctx.R0 = ctx.R0 << 24;
            uint cannotSleep = ctx.R0;
            uint cannotSleepOperand = 0u;
            // This is a compare with 0, so C is always true and V always false; only Z steers the
            // branch below.
            uint cannotSleepDiff = cannotSleep - cannotSleepOperand;
            ctx.N = (int)cannotSleepDiff < 0;
            ctx.Z = cannotSleepDiff == 0u;
            ctx.C = cannotSleep >= cannotSleepOperand;
            ctx.V = (int)((cannotSleep ^ cannotSleepOperand) & (cannotSleep ^ cannotSleepDiff)) < 0;
            // A nonzero low byte from CannotSleep skips all status work and goes straight to the
            // epilogue.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // R6 is the record pointer read from offset 112 of the second argument. R4 then
                // addresses the record's byte at offset 168, which this path both tests and may
                // overwrite.
                ctx.R6 = Loads.Word(ctx.R5 + 112u, 883438760u);
                ctx.R4 = ctx.R6;
                ctx.R4 = ctx.R4 + 168u;
                ctx.R0 = Memory.Read8(ctx.R4, 3492991026u);
                // A status byte equal to 2 selects the failure path: a message is logged and
                // neither the status byte nor the turn byte is written.
                uint sleepState = ctx.R0 - 2u;
                ctx.Z = sleepState == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // The word read from the fixed address 135246800 becomes the third argument
                    // (R2) of TryDisplayDungeonLoggableMessage3_Async, with R0 = first argument
                    // and R1 = second.
                    ctx.R0 = 135246800u;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R7;
                    // This is an add-of-0 copy of the second argument into R1; C and V stay false,
                    // while N and Z follow the value.
                    uint failTarget = ctx.R5;
                    uint failAddend = 0u;
                    uint failSum = failTarget + failAddend;
                    ctx.N = (int)failSum < 0;
                    ctx.Z = failSum == 0u;
                    ctx.C = failSum < failTarget;
                    ctx.V = (int)((failTarget ^ failSum) & (failAddend ^ failSum)) < 0;
                    ctx.R1 = failSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700637u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700636u)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Otherwise sub_8041EC8 is called with only the second argument in R0 before
                    // the status byte is examined again.
                    uint wakeTarget = ctx.R5;
                    uint wakeAddend = 0u;
                    uint wakeSum = wakeTarget + wakeAddend;
                    ctx.N = (int)wakeSum < 0;
                    ctx.Z = wakeSum == 0u;
                    ctx.C = wakeSum < wakeTarget;
                    ctx.V = (int)((wakeTarget ^ wakeSum) & (wakeAddend ^ wakeSum)) < 0;
                    ctx.R0 = wakeSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700529u;
                    Funcs.sub_8041EC8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700528u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The byte is re-read rather than reused from the first read, so this test
                    // sees the value as it stands after sub_8041EC8 returns.
                    ctx.R0 = Memory.Read8(ctx.R4, 3490828305u);
                    uint nightmareState = ctx.R0 - 3u;
                    ctx.Z = nightmareState == 0u;
                    // A status byte of 3 counts as already affected: R9 becomes 1 and the turn
                    // byte is left alone.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        ctx.R9 = ctx.R0;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        // R4 moves to offset 169 and receives the low byte of the third argument;
                        // for example, 300 is stored as 44.
                        ctx.R4 = ctx.R4 + 1u;
                        ctx.R0 = ctx.R8;
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                        uint abilityTarget = ctx.R5;
                        uint abilityAddend = 0u;
                        uint abilitySum = abilityTarget + abilityAddend;
                        ctx.C = abilitySum < abilityTarget;
                        ctx.V = (int)((abilityTarget ^ abilitySum) & (abilityAddend ^ abilitySum)) < 0;
                        ctx.R0 = abilitySum;
                        // AbilityIsActive is asked about ability 47 for the second argument; only
                        // the low byte of its result is tested below.
                        uint abilityId = 47u;
                        ctx.N = (int)abilityId < 0;
                        ctx.Z = abilityId == 0u;
                        ctx.R1 = abilityId;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134700549u;
                        Funcs.AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700548u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint abilityActive = ctx.R0;
                        ctx.Z = abilityActive == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // When the ability test is nonzero, the stored turn byte is halved
                            // with a right shift; for example, 7 becomes 3.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R4, 1881174048u);
                            ctx.R0 = ctx.R0 >> 1;
                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                            uint halvedTurns = ctx.R0;
                            ctx.Z = halvedTurns == 0u;
                            // A result of 0 (the stored count was 0 or 1) is raised to 1, so on
                            // this path the turn byte never ends at 0.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                ctx.R0 = 1u;
                                Memory.Write8(ctx.R4, (byte)ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    // R1 is rebuilt from R6 instead of reusing R4, because R4 may now point at
                    // offset 169; the status byte at 168 is then set to 3.
                    ctx.R1 = ctx.R6;
                    ctx.R1 = ctx.R1 + 168u;
                    ctx.R0 = 3u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    uint effectTarget = ctx.R5;
                    uint effectAddend = 0u;
                    uint effectSum = effectTarget + effectAddend;
                    ctx.C = effectSum < effectTarget;
                    ctx.V = (int)((effectTarget ^ effectSum) & (effectAddend ^ effectSum)) < 0;
                    ctx.R0 = effectSum;
                    // sub_806CE68 is called with R0 = second argument and R1 = 8, on both the
                    // fresh and the already-affected paths.
                    uint effectId = 8u;
                    ctx.N = (int)effectId < 0;
                    ctx.Z = effectId == 0u;
                    ctx.R1 = effectId;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700591u;
                    Funcs.sub_806CE68(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700590u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R9 picks the message source: 0 reads the word at 135246756, and 1 reads the
                    // word at 135246796. The loaded word goes to R2 for
                    // TryDisplayDungeonLoggableMessage3_Async.
                    ctx.R0 = ctx.R9;
                    uint alreadyAffected = ctx.R0;
                    ctx.Z = alreadyAffected == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135246756u;
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135246796u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R7;
                    uint messageTarget = ctx.R5;
                    uint messageAddend = 0u;
                    uint messageSum = messageTarget + messageAddend;
                    ctx.N = (int)messageSum < 0;
                    ctx.Z = messageSum == 0u;
                    ctx.C = messageSum < messageTarget;
                    ctx.V = (int)((messageTarget ^ messageSum) & (messageAddend ^ messageSum)) < 0;
                    ctx.R1 = messageSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700617u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700616u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both the failure and update paths reach here, so UpdateStatusIconFlags runs with
                // the second argument whenever CannotSleep's low byte was zero.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint iconTarget = ctx.R5;
                uint iconAddend = 0u;
                uint iconSum = iconTarget + iconAddend;
                ctx.N = (int)iconSum < 0;
                ctx.Z = iconSum == 0u;
                ctx.C = iconSum < iconTarget;
                ctx.V = (int)((iconTarget ^ iconSum) & (iconAddend ^ iconSum)) < 0;
                ctx.R0 = iconSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700643u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700642u)) {
                    return;
                }
            }
            // The first pop takes the two words pushed last (old R8 and old R9) into R3 and R4 and
            // moves them back into R8 and R9; R3 is left holding the old R8.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,0,2,1,2);
            uint tmp122 = ctx.R13;
            uint tmp123 = tmp122;
            ctx.R3 = Memory.Read32(tmp123, 1184974497u);
            ctx.R4 = Memory.Read32((uint)(tmp123 + 4), 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp123, 2);
            ctx.R13 = (tmp122 + 8);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint tmp124 = ctx.R13;
            uint tmp125 = tmp124;
            // The next four words restore R4–R7 in the order they were pushed, undoing the entry
            // push.
            ctx.R4 = Memory.Read32(tmp125, 1191200512u);
            ctx.R5 = Memory.Read32((uint)(tmp125 + 4), 1191200512u);
            ctx.R6 = Memory.Read32((uint)(tmp125 + 8), 1191200512u);
            ctx.R7 = Memory.Read32((uint)(tmp125 + 12), 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp125, 4);
            ctx.R13 = (tmp124 + 16);
            uint tmp126 = ctx.R13;
            uint tmp127 = tmp126;
            // The saved LR is popped into R0, matching a Thumb pop-then-branch return, so R0 is
            // overwritten on exit.
            ctx.R0 = Memory.Read32(tmp127, 0); 
            ctx.R13 = (tmp126 + 4);
            uint tmp128 = ctx.R0;
            // The branch is charged through JumpCycles, which is told whether the popped address
            // has its Thumb bit set.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp128, (tmp128 & 1u) != 0);
            // If the popped address matches the entry LR, the method simply returns to its C#
            // caller; any other address is treated as a jump.
            if ((tmp128 & ~1u) != jump_target) {
                // The unsigned subtraction makes this a range test. Addresses 134700478 through
                // 134700659 give a difference below 182 and raise JumpError; for example,
                // 134700500 gives 22. Anything below 134700478 wraps to a huge value and goes to
                // IndirectJump.
                if ((tmp128 & ~1u) - 134700478 < 182) {
                    throw Recomp.JumpError("NightmareStatusTarget", 134700652, tmp128);
                }
                Recomp.IndirectJump(ctx, tmp128);
            }
        }
        
        /// <summary>
        /// This has the same frame, CannotSleep gate, failure path and epilogue as
        /// NightmareStatusTarget. It differs in passing R2 = 0 to CannotSleep, calling sub_8041ED8,
        /// using a different already-affected test, writing status 5 and using its own message
        /// addresses.
        /// </summary>
        public static void NappingStatusTarget(RecompContext ctx) {
            uint jump_target = (ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(10,2,2,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, r7, lr}
            uint pushSp = ctx.R13;
            uint pushBase = pushSp - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = pushSp - 20u;
            // mov r7, r9; mov r6, r8; push {r6, r7}
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint highSp = ctx.R13;
            uint highBase = highSp - 8u;
            Memory.Write32(highBase, ctx.R6);
            Memory.Write32(highBase + 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highBase, 2);
            ctx.R13 = highSp - 8u;
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R8 = ctx.R2;
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            uint userValue = ctx.R7;
            uint userAddend = 0u;
            uint userSum = userValue + userAddend;
            ctx.C = userSum < userValue;
            ctx.V = (int)((userValue ^ userSum) & (userAddend ^ userSum)) < 0;
            ctx.R0 = userSum;
            // R2 = 0 here, where NightmareStatusTarget passes 1; the other CannotSleep arguments
            // are the same.
            ctx.R2 = 0u;
            uint checkArg = 1u;
            ctx.N = (int)checkArg < 0;
            ctx.Z = checkArg == 0u;
            ctx.R3 = checkArg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134700689u;
            Funcs.CannotSleep(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700688u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint cannotSleep = ctx.R0;
            uint cannotSleepOperand = 0u;
            uint cannotSleepDiff = cannotSleep - cannotSleepOperand;
            ctx.N = (int)cannotSleepDiff < 0;
            ctx.Z = cannotSleepDiff == 0u;
            ctx.C = cannotSleep >= cannotSleepOperand;
            ctx.V = (int)((cannotSleep ^ cannotSleepOperand) & (cannotSleep ^ cannotSleepDiff)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R6 = Loads.Word(ctx.R5 + 112u, 883438760u);
                ctx.R4 = ctx.R6;
                ctx.R4 = ctx.R4 + 168u;
                ctx.R0 = Memory.Read8(ctx.R4, 3493253174u);
                // As in NightmareStatusTarget, a status byte of 2 logs a failure message and skips
                // the update; here the message word is read from 135246728.
                uint sleepState = ctx.R0 - 2u;
                ctx.Z = sleepState == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135246728u;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R7;
                    uint failTarget = ctx.R5;
                    uint failAddend = 0u;
                    uint failSum = failTarget + failAddend;
                    ctx.N = (int)failSum < 0;
                    ctx.Z = failSum == 0u;
                    ctx.C = failSum < failTarget;
                    ctx.V = (int)((failTarget ^ failSum) & (failAddend ^ failSum)) < 0;
                    ctx.R1 = failSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700829u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700828u)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // sub_8041ED8 receives only the second argument in R0, and the status byte is
                    // re-read after it returns.
                    uint wakeTarget = ctx.R5;
                    uint wakeAddend = 0u;
                    uint wakeSum = wakeTarget + wakeAddend;
                    ctx.N = (int)wakeSum < 0;
                    ctx.Z = wakeSum == 0u;
                    ctx.C = wakeSum < wakeTarget;
                    ctx.V = (int)((wakeTarget ^ wakeSum) & (wakeAddend ^ wakeSum)) < 0;
                    ctx.R0 = wakeSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700713u;
                    Funcs.sub_8041ED8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700712u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // R4 still addresses offset 168 here, so this reads the status byte as left by
                    // sub_8041ED8.
                    ctx.R0 = Memory.Read8(ctx.R4, 3489779713u);
                    uint currentState = ctx.R0;
                    ctx.Z = currentState == 0u;
                    // The flag is set only when the byte is neither 0 nor 4. For example, 0 or 4
                    // leaves it false and the turn byte is written, while 3 sets it and R9 becomes
                    // 1.
                    bool alreadyNapping = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint nappingState = ctx.R0 - 4u;
                        ctx.Z = nappingState == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            alreadyNapping = true;
                        }
                    }
                    if (alreadyNapping) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        ctx.R9 = ctx.R0;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        // R4 is rebuilt from R6 at offset 169, because on this path it was never
                        // advanced past offset 168.
                        ctx.R4 = ctx.R6;
                        ctx.R4 = ctx.R4 + 169u;
                        ctx.R0 = ctx.R8;
                        // Only the low byte of the third argument is stored as the turn count, for
                        // example 260 becomes 4.
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                        uint abilityTarget = ctx.R5;
                        uint abilityAddend = 0u;
                        uint abilitySum = abilityTarget + abilityAddend;
                        ctx.C = abilitySum < abilityTarget;
                        ctx.V = (int)((abilityTarget ^ abilitySum) & (abilityAddend ^ abilitySum)) < 0;
                        ctx.R0 = abilitySum;
                        uint abilityId = 47u;
                        ctx.N = (int)abilityId < 0;
                        ctx.Z = abilityId == 0u;
                        ctx.R1 = abilityId;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134700739u;
                        Funcs.AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700738u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint abilityActive = ctx.R0;
                        ctx.Z = abilityActive == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // With the ability test nonzero, the turn byte is halved and a result
                            // of 0 is raised to 1, exactly as in NightmareStatusTarget.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R4, 1881174048u);
                            ctx.R0 = ctx.R0 >> 1;
                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                            uint halvedTurns = ctx.R0;
                            ctx.Z = halvedTurns == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                ctx.R0 = 1u;
                                Memory.Write8(ctx.R4, (byte)ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    // The status byte at offset 168 is addressed from R6 again and set to 5,
                    // whether or not the turn byte was written.
                    ctx.R1 = ctx.R6;
                    ctx.R1 = ctx.R1 + 168u;
                    ctx.R0 = 5u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    uint effectTarget = ctx.R5;
                    uint effectAddend = 0u;
                    uint effectSum = effectTarget + effectAddend;
                    ctx.C = effectSum < effectTarget;
                    ctx.V = (int)((effectTarget ^ effectSum) & (effectAddend ^ effectSum)) < 0;
                    ctx.R0 = effectSum;
                    uint effectId = 8u;
                    ctx.N = (int)effectId < 0;
                    ctx.Z = effectId == 0u;
                    ctx.R1 = effectId;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700781u;
                    Funcs.sub_806CE68(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700780u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R9 picks the message source: 0 reads the word at 135246620, and 1 reads the
                    // word at 135246688.
                    ctx.R0 = ctx.R9;
                    uint alreadyAffected = ctx.R0;
                    ctx.Z = alreadyAffected == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135246620u;
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135246688u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R7;
                    uint messageTarget = ctx.R5;
                    uint messageAddend = 0u;
                    uint messageSum = messageTarget + messageAddend;
                    ctx.N = (int)messageSum < 0;
                    ctx.Z = messageSum == 0u;
                    ctx.C = messageSum < messageTarget;
                    ctx.V = (int)((messageTarget ^ messageSum) & (messageAddend ^ messageSum)) < 0;
                    ctx.R1 = messageSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700809u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700808u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both the failure and update paths reach UpdateStatusIconFlags, with the second
                // argument in R0.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint iconTarget = ctx.R5;
                uint iconAddend = 0u;
                uint iconSum = iconTarget + iconAddend;
                ctx.N = (int)iconSum < 0;
                ctx.Z = iconSum == 0u;
                ctx.C = iconSum < iconTarget;
                ctx.V = (int)((iconTarget ^ iconSum) & (iconAddend ^ iconSum)) < 0;
                ctx.R0 = iconSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700835u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700834u)) {
                    return;
                }
            }
            // The epilogue matches NightmareStatusTarget's: old R8 and R9 come back through R3 and
            // R4, then R4–R7 are restored, and the saved LR lands in R0.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,0,2,1,2);
            uint tmp166 = ctx.R13;
            uint tmp167 = tmp166;
            ctx.R3 = Memory.Read32(tmp167, 1184974497u);
            ctx.R4 = Memory.Read32((uint)(tmp167 + 4), 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp167, 2);
            ctx.R13 = (tmp166 + 8);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint tmp168 = ctx.R13;
            uint tmp169 = tmp168;
            ctx.R4 = Memory.Read32(tmp169, 1191200512u);
            ctx.R5 = Memory.Read32((uint)(tmp169 + 4), 1191200512u);
            ctx.R6 = Memory.Read32((uint)(tmp169 + 8), 1191200512u);
            ctx.R7 = Memory.Read32((uint)(tmp169 + 12), 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp169, 4);
            ctx.R13 = (tmp168 + 16);
            uint tmp170 = ctx.R13;
            uint tmp171 = tmp170;
            ctx.R0 = Memory.Read32(tmp171, 0); 
            ctx.R13 = (tmp170 + 4);
            uint tmp172 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp172, (tmp172 & 1u) != 0);
            if ((tmp172 & ~1u) != jump_target) {
                // Addresses 134700662 through 134700851 give a difference below 190 and raise
                // JumpError; for example, 134700700 gives 38. Lower addresses wrap around and go
                // to IndirectJump.
                if ((tmp172 & ~1u) - 134700662 < 190) {
                    throw Recomp.JumpError("NappingStatusTarget", 134700844, tmp172);
                }
                Recomp.IndirectJump(ctx, tmp172);
            }
        }
    }
}
