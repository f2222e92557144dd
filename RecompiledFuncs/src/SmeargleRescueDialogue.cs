/*
 * Runs a fixed scene script on an emulated register context. It looks up one entity and then works
 * through a sequence of effect, dialogue, wait and sound calls on it. It then calls
 * IncreaseEntityPixelPos and DungeonRunFrameActions 24 times in a counted loop, and ends with
 * HandleFaint_Async and two byte stores. Arguments go out in R0–R3 and results come back in R0,
 * under the ARM procedure call convention. R5 keeps the entity and R4 keeps a sound value or loop
 * counter across all the calls, because both registers are pushed on entry and popped at the end.
 * Every step adds its fetch cost to Scheduler.Cycles, and every call is followed by an unwinding
 * check that may end the sequence early.
 */
using System;
using System.Numerics;
using System.Collections.Concurrent;
using System.Runtime;
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the whole machine state in ctx. It reads R0 only as the result of its own
            /// first call, so no argument registers are needed on entry. R13 must point at writable
            /// stack with room for three words below it, and R14 must hold the caller's return
            /// address.
            /// </summary>
            public static void SmeargleRescueDialogue(LibRecomp.RecompContext ctx) {
                // Bit 0 is cleared so that an odd, Thumb-marked return address and its even form
                // compare equal at the exit check. For example, 134794253 and 134794252 would both
                // match.
                uint savedLR = (ctx.R14 & ~1u);
                // Cycles: 2
                {
                    // The pending-event check runs only here and at the top of the loop. Any event
                    // due during the straight-line calls below is serviced at those two points, or
                    // by the callees themselves.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                }
                {
                    // All three stores use the entry stack pointer captured in addr, so the order
                    // of writes doesn't depend on when R13 is moved.
                    uint addr = ctx.R13;
                    // R4 goes lowest, then R5, then R14. The epilogue relies on this layout: it
                    // reads R4 from SP+0, R5 from SP+4 and the return address from SP+8.
                    Memory.Write32(addr - 12, ctx.R4);
                    Memory.Write32(addr - 8, ctx.R5);
                    Memory.Write32(addr - 4, ctx.R14);
                    // Three consecutive words are stored, so the sequential-access saving for a
                    // run of 3 is taken back off the cycle count.
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr - 12, 3);
                }
                // SP drops by exactly the 12 bytes just written. The epilogue adds 8 and then 4,
                // so SP returns to its entry value.
                ctx.R13 -= 12u;
                {
                    // R0 = 31 is the single argument to the lookup. N and Z are set as a
                    // flag-setting move would set them; for 31 both come out false.
                    uint __result = 31u;
                    ctx.N = (Int32)__result < 0;
                    ctx.Z = __result == 0;
                    ctx.R0 = __result;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // R14 is set to the odd address just after the call. The check that follows passes
                // the same address minus 1 to TryResumeAt (134794253 becomes 134794252). Every
                // call below repeats this pairing.
                ctx.R14 = 134794253u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                    // If the runtime reports that it is unwinding, this frame continues only when
                    // TryResumeAt accepts its resume address. Otherwise it returns at once and the
                    // rest of the scene is skipped.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794252u)) return;
                // Cycles: 3
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The lookup result is copied into R5, which is callee-saved and therefore
                    // survives all the later calls. Because y is 0, result equals x, so C and V
                    // always come out false here.
                    uint x = ctx.R0;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R5 = result;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794259u;
                // R0 still holds the lookup result, since only R5 was written after the call. So
                // the effect receives the same entity that R5 keeps.
                Funcs.CutsceneLookAroundEffect_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794258u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The wait calls all take a varying first argument in R0 (10, 20, 32 or 4 in
                    // this method) and 70 in R1.
                    ctx.R0 = 10u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794267u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794266u)) return;
                // Cycles: 3
                {
                    // R0 is the address handed to the dialogue call. The extra term in the cycle
                    // charge covers loading this full 32-bit value, which the small immediate
                    // moves don't need.
                    ctx.R0 = 135293068u /* 0x810688C */;
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794273u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794272u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 10u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794281u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794280u)) return;
                // Cycles: 6
                {
                    // Argument setup for CutsceneLookDir_Async is R0 = entity, R1 = 4, R2 = 2, R3
                    // = 4. The later call at the same kind of block passes R3 = 0 instead.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    // Unlike the copy after the lookup, only C and V are set from the R5 copy
                    // here. N and Z are taken from the R3 move a few lines below.
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = 4u;
                    ctx.R2 = 2u;
                    {
                        uint __result = 4u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R3 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794293u;
                Funcs.CutsceneLookDir_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794292u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 10u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794301u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794300u)) return;
                // Cycles: 3
                {
                    ctx.R0 = 135293136u /* 0x81068D0 */;
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794307u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794306u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 10u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794315u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794314u)) return;
                // Cycles: 2
                {
                    // No argument registers are set before sub_8086448 or sub_8086598. Both calls
                    // see whatever R0–R3 hold after the previous call returns.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794319u;
                Funcs.sub_8086448(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794318u)) return;
                // Cycles: 2
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794323u;
                Funcs.sub_8086598(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794322u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 32u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794331u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794330u)) return;
                // Cycles: 3
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 is reloaded from R5 before SpriteShockEffect. R0 may have been changed by
                    // the earlier calls, while R5 can't have been.
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794337u;
                Funcs.SpriteShockEffect(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794336u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 32u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794345u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794344u)) return;
                // Cycles: 6
                {
                    // This is the same look-direction setup as before except for R3, which is now
                    // 0 instead of 4.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = 4u;
                    ctx.R2 = 2u;
                    {
                        uint __result = 0u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R3 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794357u;
                Funcs.CutsceneLookDir_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794356u)) return;
                // Cycles: 3
                {
                    ctx.R0 = 135293208u /* 0x8106918 */;
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794363u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794362u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 10u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794371u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794370u)) return;
                // Cycles: 3
                {
                    // The added cycle terms charge for reading the 455 constant. It is kept in
                    // callee-saved R4 so that the second PlaySoundEffect call can reuse it without
                    // loading it again.
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R4 = 455u;
                    {
                        // R0 gets a copy of R4, so PlaySoundEffect receives 455 while R4 keeps it.
                        // With x = 455 and y = 0, N, Z, C and V are all false.
                        uint x = ctx.R4;
                        uint y = 0u;
                        uint result = x + y;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < x;
                        ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794379u;
                Funcs.PlaySoundEffect(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794378u)) return;
                // Cycles: 5
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Arguments for sub_806CDD4 are R0 = entity, R1 = 10, R2 = 0. The third call
                    // of this routine further down passes R1 = 0 instead.
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = 10u;
                    {
                        uint __result = 0u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R2 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794389u;
                Funcs.sub_806CDD4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794388u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // This wait and the later wait with R0 = 20 follow the two sub_806CDD4 calls
                    // that pass R1 = 10.
                    ctx.R0 = 20u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794397u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794396u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Arguments for sub_806CE68 are R0 = entity and R1 = 0. The same pair is
                    // passed again after the loop.
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    {
                        uint __result = 0u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794405u;
                Funcs.sub_806CE68(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794404u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 4u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794413u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794412u)) return;
                // Cycles: 3
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R4 still holds 455 here, because it is callee-saved and none of the calls
                    // since it was set may leave it changed.
                    uint x = ctx.R4;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794419u;
                Funcs.PlaySoundEffect(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794418u)) return;
                // Cycles: 5
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // This repeats the earlier sub_806CDD4 setup with R1 = 10 and R2 = 0.
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = 10u;
                    {
                        uint __result = 0u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R2 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794429u;
                Funcs.sub_806CDD4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794428u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 20u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794437u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794436u)) return;
                // Cycles: 3
                {
                    // This is a fourth dialogue address, again passed in R0 with the same cycle
                    // charge as the other address loads.
                    ctx.R0 = 135293236u /* 0x8106934 */;
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794443u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794442u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 10u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794451u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794450u)) return;
                // Cycles: 5
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // This is the last sub_806CDD4 call, with both R1 and R2 set to 0.
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = 0u;
                    {
                        uint __result = 0u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R2 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794461u;
                Funcs.sub_806CDD4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794460u)) return;
                // Cycles: 1
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                }
                // R4 is reused as a loop counter. The value 455 is no longer needed, and R4's
                // entry value is restored from the stack at the end anyway.
                ctx.R4 = 23u;
                // The loop body runs with R4 = 23, 22, …, 0, which is 24 passes. It stops after R4
                // wraps from 0 to 0xFFFFFFFF (−1 as signed), so each of the two calls inside runs
                // 24 times.
                while (true) {
                    // Cycles: 6
                    {
                        {
                            // Each pass charges its fetch cost and services due events before the
                            // calls. This keeps timed events running during the 24 passes.
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                        }
                        {
                            // R0 gets the entity from R5 and R1 gets 0 as the first two arguments
                            // to IncreaseEntityPixelPos.
                            uint x = ctx.R5;
                            uint y = 0u;
                            uint result = x + y;
                            ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                            ctx.R0 = result;
                            ctx.R1 = 0u;
                            ctx.R2 = 128u;
                            // R2 = 128 << 1 = 256. Bit 31 of 128 is 0, so C ends false, and N and
                            // Z are false because the result is nonzero and positive.
                            Int32 carry = (Int32)(ctx.R2 >> 31);
                            uint result2 = ctx.R2 << 1;
                            ctx.N = (Int32)result2 < 0;
                            ctx.Z = result2 == 0;
                            ctx.C = (carry != 0);
                            ctx.R2 = result2;
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        ctx.R14 = 134794475u;
                        // IncreaseEntityPixelPos is called on each pass with (entity, 0, 256). The
                        // values are rebuilt every time because the call may change R0–R2.
                        Funcs.IncreaseEntityPixelPos(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794474u)) return;
                        // Cycles: 3
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                // DungeonRunFrameActions gets 70 in R0, the same value every wait
                                // call above receives in R1.
                                uint __result = 70u;
                                ctx.N = (Int32)__result < 0;
                                ctx.Z = __result == 0;
                                ctx.R0 = __result;
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            ctx.R14 = 134794481u;
                            Funcs.DungeonRunFrameActions(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794480u)) return;
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // The counter is decremented and then compared with 0. With y = 0,
                                // the V formula reduces to (x ^ x) & … = 0, so V is always false
                                // and the exit test depends on N alone.
                                ctx.R4 = ctx.R4 - 1u;
                                uint x = ctx.R4;
                                uint y = 0u;
                                uint result = x - y;
                                ctx.N = (Int32)result < 0;
                                ctx.V = (Int32)((x ^ y) & (x ^ result)) < 0;
                            }
                            // With V false, N != V means the new R4 is negative as a signed value.
                            // The first such value is −1, reached after the pass that started with
                            // R4 = 0.
                            if ((ctx.N) != (ctx.V)) break;
                            // The taken backward branch is charged only when the loop continues,
                            // not on exit.
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // After the loop, sub_806CE68 is called again with (entity, 0), matching its
                    // earlier call.
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    {
                        uint __result = 0u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794495u;
                Funcs.sub_806CE68(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794494u)) return;
                // Cycles: 4
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 32u;
                    {
                        uint __result = 70u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R1 = __result;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                ctx.R14 = 134794503u;
                Funcs.DungeonWaitFrames_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794502u)) return;
                // Cycles: 3
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint x = ctx.R5;
                    uint y = 0u;
                    uint result = x + y;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < x;
                    ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 134794509u;
                // sub_8042B0C receives only the entity in R0. R0 is recopied from R5 because the
                // wait before it may have changed R0.
                Funcs.sub_8042B0C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794508u)) return;
                // Cycles: 6
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // R1 = 135 << 2 = 540 is built with a move and a shift. Together with R0 =
                    // entity and R2 = 0, these are the three arguments to HandleFaint_Async.
                    ctx.R1 = 135u;
                    ctx.R1 = ctx.R1 << 2;
                    {
                        uint x = ctx.R5;
                        uint y = 0u;
                        uint result = x + y;
                        ctx.C = result < x;
                        ctx.V = (Int32)((x ^ result) & (y ^ result)) < 0;
                        ctx.R0 = result;
                        {
                            uint __result = 0u;
                            ctx.N = (Int32)__result < 0;
                            ctx.Z = __result == 0;
                            ctx.R2 = __result;
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                ctx.R14 = 134794521u;
                Funcs.HandleFaint_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134794520u)) return;
                // Cycles: 5
                {
                    // A single combined charge covers the whole block: the address load, two word
                    // loads and two byte stores.
                    Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(1, 3, 3, 4, 1);
                    ctx.R2 = 33797144u /* 0x203B418 */;
                    // Word returns a value from the address in R2, and R1 uses it as the base
                    // pointer for the byte store that follows.
                    ctx.R1 = Word(ctx.R2, 1896378632u);
                    ctx.R0 = 1u;
                    // This stores the low byte of R0 (1) at offset 4 from the loaded pointer.
                    Memory.Write8(ctx.R1 + 4u, (byte)ctx.R0);
                    // R1 is read again from the same R2 address before the second store, so that
                    // store uses the freshly loaded pointer.
                    ctx.R1 = Word(ctx.R2, 1950905416u);
                    {
                        uint __result = 4u;
                        ctx.N = (Int32)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.R0 = __result;
                        // This stores byte 4 at offset 17 from that pointer, using the value just
                        // moved into R0.
                        Memory.Write8(ctx.R1 + 17u, (byte)ctx.R0);
                    }
                    // R4 and R5 are restored from SP+0 and SP+4, the slots the prologue filled.
                    // Callers then get back the values they had before the call.
                    ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512u);
                    ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u);
                    // The two restores are consecutive word reads, so the sequential saving for a
                    // run of 2 is subtracted.
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13 + 0, 2);
                    ctx.R13 += 8u;
                    // After SP += 8 the saved R14 sits at SP+0, so it is popped into R0. This
                    // leaves R0 holding the return address rather than any call result.
                    ctx.R0 = Memory.Read32(ctx.R13 + 0, 1754032268u);
                    // This final adjustment brings SP back to its entry value: −12 + 8 + 4 = 0.
                    ctx.R13 += 4u;
                    // The jump cost depends on the target address and on whether bit 0 selects
                    // Thumb state.
                    Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                    // This is the ordinary exit: the popped address matches the entry R14 with bit
                    // 0 ignored, so control simply returns to the C# caller.
                    if ((ctx.R0 & ~1u) == savedLR) {
                        return;
                    }
                    // The range check covers [134794246, 134794564). That range contains every
                    // resume address used above, so a return address pointing back into this
                    // sequence raises JumpError and is never followed.
                    if ((ctx.R0 & ~1u) >= 134794246u && (ctx.R0 & ~1u) - 134794246u < 318u) {
                        throw LibRecomp.Recomp.JumpError("SmeargleRescueDialogue", 134794538u, ctx.R0);
                    }
                    // Any other popped address is handed to IndirectJump, with R0 still holding
                    // that address.
                    LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
