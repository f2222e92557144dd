/*
 * Both methods below run a scripted boss encounter on the register context `ctx`, treating R13 as
 * a descending stack pointer and R14 as the return link. Each one saves R4, R5 and R14 on the
 * stack. It fetches the leader into R4 and the entity for behavior 20 into R5. It then makes a
 * fixed series of calls: dialogue lines, frame waits and screen flashes. Next it calls
 * `SetupBossFightHP` on the entity and shifts the camera to an address 12 bytes past the leader
 * value. Every step adds to `Scheduler.Cycles`, and every call is followed by the same unwind
 * check. The epilogue restores the saved registers and jumps to the popped return value.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs the longer sequence. After `CutsceneGetLeader` and `GetEntityFromMonsterBehavior`,
        /// it also calls `sub_8086448` on the entity and shows several dialogue lines separated by
        /// waits. It calls `sub_80426C8` and then `sub_808A528` on the entity before the two
        /// flash-and-dialogue pairs and the boss setup. Callers must have R13 pointing at writable
        /// stack memory, and R14 must hold the return link.
        /// </summary>
        public static void SuicunePreFightDialogue(RecompContext ctx) {
            {
                #line 686 "build/PMDSky/dungeons.c"
                // The incoming link has its low bit cleared so it can be compared against the
                // popped return value at the end, which is masked the same way.
                uint LR = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // Pending scheduler events are serviced only here, at entry; the later steps only
                // add cycles and never check `NextEvent` themselves.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    {
                        // Pushes R4, R5 and R14 as three words at R13-12, R13-8 and R13-4, then
                        // moves R13 down by 12. R4 and R5 are saved because this method reuses
                        // them to hold the leader and the entity across calls.
                        uint T = ctx.R13;
                        uint stoff = T - 12;
                        Write32(stoff, ctx.R4);
                        Write32(stoff + 4, ctx.R5);
                        Write32(stoff + 8, ctx.R14);
                        // Three consecutive stores are charged less than three separate ones, so
                        // the saving is subtracted from the cycles already added for this step.
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(stoff, 3);
                        ctx.R13 = T - 12;
                    }
                }
                #line 688 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to an odd value, and the matching `TryResumeAt` below is
                // given that value minus one. This is the same low-bit clearing applied to LR at
                // entry.
                ctx.R14 = 134783907;
                Funcs.CutsceneGetLeader(ctx);
                // If the callee left an unwind in progress, this frame continues only when
                // `TryResumeAt` accepts the point right after the call. Otherwise it returns at
                // once, skipping every later step and the epilogue that pops the three pushed
                // words.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783906)) {
                    return;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Copies the leader returned in R0 into R4, where it survives the following
                    // calls. Adding zero always leaves C and V false, because result equals r, so
                    // result < r fails and r ^ result is zero. N and Z are left untouched here.
                    uint r = ctx.R0;
                    uint b = 0;
                    uint result = r + b;
                    /*c =*/
                    ctx.C = result < r;

                    /*v =*/
                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;

                    ctx.R4 = result;
                }
                {
                    // Loading a constant sets N and Z from it. For 20 both are false, and C and V
                    // keep the values from the copy above.
                    ctx.N = /*s =*/
                    (int)(20) < 0;

                    ctx.Z = 20 == 0;
                    // R0 = 20 is the only argument passed to `GetEntityFromMonsterBehavior`.
                    ctx.R0 = 20;
                }
                #line 689 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783915;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783914)) {
                    return;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Keeps the returned entity in R5 and also sets N and Z from it. For example,
                    // an entity value of 0x80000000 gives N true, Z false, C false and V false.
                    uint r = ctx.R0;
                    uint b = 0;
                    uint result = r + b;
                    /*c =*/
                    ctx.C = result < r;

                    /*v =*/
                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R5 = result;
                }
                #line 690 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783921;
                // R0 still holds the entity, since the copy into R5 did not change R0. That is the
                // value `sub_8086448` receives.
                Funcs.sub_8086448(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783920)) {
                    return;
                }
                #line 691 "build/PMDSky/dungeons.c"
                // Each dialogue step charges one extra cycle and a fetch before loading its fixed
                // R0 argument. The literal differs per message, and only R0 is set before the
                // call.
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135284612;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783927;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783926)) {
                    return;
                }
                #line 692 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // `DungeonWaitFrames_Async` takes its two arguments in R0 and R1, here 10 and 70.
                // The constant load into R1 sets N and Z false.
                ctx.R0 = 10;
                {
                    {
                        ctx.N = /*s =*/
                        (int)(70) < 0;

                        ctx.Z = 70 == 0;
                        ctx.R1 = 70;
                    }
                }
                #line 693 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783935;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783934)) {
                    return;
                }
                #line 714 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135284624;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783941;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783940)) {
                    return;
                }
                #line 715 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                {
                    {
                        ctx.N = /*s =*/
                        (int)(70) < 0;

                        ctx.Z = 70 == 0;
                        ctx.R1 = 70;
                    }
                }
                #line 716 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783949;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783948)) {
                    return;
                }
                #line 722 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // `sub_80426C8` gets R0 = 1 and R1 = 2. The wait that follows uses 60 and 70
                // instead of the 10 and 70 used elsewhere.
                ctx.R0 = 1;
                {
                    {
                        ctx.N = /*s =*/
                        (int)(2) < 0;

                        ctx.Z = 2 == 0;
                        ctx.R1 = 2;
                    }
                }
                #line 723 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783957;
                Funcs.sub_80426C8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783956)) {
                    return;
                }
                #line 723 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 60;
                {
                    {
                        ctx.N = /*s =*/
                        (int)(70) < 0;

                        ctx.Z = 70 == 0;
                        ctx.R1 = 70;
                    }
                }
                #line 724 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783965;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783964)) {
                    return;
                }
                #line 730 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135284656;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783971;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783970)) {
                    return;
                }
                #line 731 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                {
                    {
                        ctx.N = /*s =*/
                        (int)(70) < 0;

                        ctx.Z = 70 == 0;
                        ctx.R1 = 70;
                    }
                }
                #line 732 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783979;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783978)) {
                    return;
                }
                #line 733 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Passes the entity kept in R5 to `sub_808A528` through R0. This copy sets all
                    // four flags, and for a zero entity Z becomes true.
                    uint r = ctx.R5;
                    uint b = 0;
                    uint result = r + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < r;

                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                #line 734 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783985;
                Funcs.sub_808A528(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783984)) {
                    return;
                }
                #line 734 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135284812;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783991;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783990)) {
                    return;
                }
                #line 735 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135284872;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134783997;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134783996)) {
                    return;
                }
                #line 741 "build/PMDSky/dungeons.c"
                // No argument register is loaded before `SuicuneScreenFlash`, so R0 still holds
                // whatever the preceding dialogue call left there.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784001;
                Funcs.SuicuneScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784000)) {
                    return;
                }
                #line 742 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135284936;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784007;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784006)) {
                    return;
                }
                #line 743 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784011;
                Funcs.SuicuneScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784010)) {
                    return;
                }
                #line 743 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135285012;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784017;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784016)) {
                    return;
                }
                #line 744 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                {
                    {
                        ctx.N = /*s =*/
                        (int)(70) < 0;

                        ctx.Z = 70 == 0;
                        ctx.R1 = 70;
                    }
                }
                #line 745 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784025;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784024)) {
                    return;
                }
                #line 748 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // `SetupBossFightHP` receives the entity in R0, 650 in R1 and 11 in R2. The R0
                // copy clears C and V, and the R2 load then sets N and Z false.
                ctx.R1 = 650;
                {
                    uint r = ctx.R5;
                    uint b = 0;
                    uint result = r + b;
                    /*c =*/
                    ctx.C = result < r;

                    /*v =*/
                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                {
                    {
                        ctx.N = /*s =*/
                        (int)(11) < 0;

                        ctx.Z = 11 == 0;
                        ctx.R2 = 11;
                    }
                }
                #line 749 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784035;
                Funcs.SetupBossFightHP(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784034)) {
                    return;
                }
                #line 750 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The camera target is the leader value plus 12, for example 0x02000000 becomes
                // 0x0200000C. The sum wraps modulo 2^32 and no flag records a carry.
                ctx.R4 = ctx.R4 + 12;
                {
                    uint r = ctx.R4;
                    uint b = 0;
                    uint result = r + b;
                    /*c =*/
                    ctx.C = result < r;

                    /*v =*/
                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                {
                    {
                        ctx.N = /*s =*/
                        (int)(16) < 0;

                        ctx.Z = 16 == 0;
                        // R1 = 16 is the second argument to `ShiftCameraToPosition`, with R0
                        // holding the adjusted leader value.
                        ctx.R1 = 16;
                    }
                }
                #line 749 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784045;
                Funcs.ShiftCameraToPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784044)) {
                    return;
                }
                #line 751 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    // Restores R4 and R5 from the two lowest pushed words and raises R13 by 8. The
                    // two loads get the same sequential saving as the entry push.
                    uint x = ctx.R13;
                    uint r0 = x;
                    ctx.R4 = Read32(r0, 1191200512U);
                    ctx.R5 = Read32(r0 + 4, 1191200512U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(r0, 2);
                    ctx.R13 = x + 8;
                }
                {
                    // Pops the word saved from R14 into R0, which returns R13 to its value at
                    // entry. The stack stays balanced only when all the calls above returned
                    // without an unwind.
                    uint x = ctx.R13;
                    uint r0 = x;
                    ctx.R0 = Read32(r0, 0U);
                    ctx.R13 = x + 4;
                }
                #line 752 "build/PMDSky/dungeons.c"
                // The jump cost depends on the target address and on its low bit.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // When the popped value, with its low bit cleared, equals the entry link, the
                // method simply returns to its C# caller and no explicit jump is made.
                if ((ctx.R0 & ~1U) != LR) {
                    // A target inside the 0xB6-byte window starting at 134783902 is rejected, and
                    // that window covers every resume point used above. Targets below the start
                    // wrap to large unsigned values and pass. For example, 134783900 - 134783902
                    // becomes 0xFFFFFFFE, so it goes on to `IndirectJump`.
                    if ((ctx.R0 & ~1U) - 134783902U < 0xB6) {
                        throw Recomp.JumpError("SuicunePreFightDialogue", 134784048, ctx.R0);
                    }

                    // Any other target is handed to `IndirectJump` with the unmasked R0, so its
                    // low bit is still available there.
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }

        /// <summary>
        /// Runs a shorter form of the same sequence. After fetching the leader and the entity, it
        /// goes straight to dialogue, two flash-and-dialogue pairs, one wait, the boss HP setup and
        /// the camera shift. It skips the calls to `sub_8086448`, `sub_80426C8` and `sub_808A528`.
        /// Stack use, calling rules and epilogue match the method above.
        /// </summary>
        public static void SuicuneReFightDialogue(RecompContext ctx) {
            {
                #line 782 "build/PMDSky/dungeons.c"
                // The link is masked here for the same final comparison, so a caller's Thumb-style
                // odd link still matches the popped value.
                uint LR = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    {
                        // Pushes R4, R5 and R14 as a 12-byte frame. The epilogue pops exactly
                        // these three words in the same order.
                        uint T = ctx.R13;
                        uint stoff = T - 12;
                        Write32(stoff, ctx.R4);
                        Write32(stoff + 4, ctx.R5);
                        Write32(stoff + 8, ctx.R14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(stoff, 3);
                        ctx.R13 = T - 12;
                    }
                }
                #line 784 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784091;
                // Each call is followed by the unwind check. An unaccepted resume point returns
                // immediately and leaves the pushed frame in place.
                Funcs.CutsceneGetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784090)) {
                    return;
                }
                {
                    // The leader in R0 moves to R4 with C and V cleared, since adding zero can
                    // neither carry nor overflow.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    uint r = ctx.R0;
                    uint b = 0;
                    uint result = r + b;
                    /*c =*/
                    ctx.C = result < r;

                    /*v =*/
                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;

                    ctx.R4 = result;
                }
                {
                    ctx.N = /*s =*/
                    (int)(20) < 0;

                    ctx.Z = 20 == 0;
                    // Behavior number 20 is loaded as the sole argument, and the constant load
                    // sets N and Z false.
                    ctx.R0 = 20;
                }
                #line 785 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784099;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784098)) {
                    return;
                }
                #line 786 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                {
                    // The entity is copied into R5 with all four flags set from it, so Z is true
                    // only for a zero entity.
                    uint r = ctx.R0;
                    uint b = 0;
                    uint result = r + b;
                    /*c =*/
                    ctx.C = result < r;

                    /*v =*/
                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R5 = result;
                }
                {
                    // The first message follows directly in the same block. Its extra cycle and
                    // fetch were already charged together with the copy above.
                    ctx.R0 = 135285040;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134784107;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784106)) {
                        return;
                    }
                }
                #line 791 "build/PMDSky/dungeons.c"
                // `SuicuneScreenFlash` is called without loading R0, so it sees the value the
                // previous dialogue call left in R0.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784111;
                Funcs.SuicuneScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784110)) {
                    return;
                }
                #line 792 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135285120;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784117;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784116)) {
                    return;
                }
                #line 793 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784121;
                Funcs.SuicuneScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784120)) {
                    return;
                }
                #line 793 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135285144;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784127;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784126)) {
                    return;
                }
                #line 794 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Waits with R0 = 10 and R1 = 70, the same pair used for most waits in the longer
                // method.
                ctx.R0 = 10;
                {
                    {
                        ctx.N = /*s =*/
                        (int)(70) < 0;

                        ctx.Z = 70 == 0;
                        ctx.R1 = 70;
                    }
                }
                #line 795 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784135;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784134)) {
                    return;
                }
                #line 801 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // Same boss setup arguments as the longer method: the entity from R5 in R0, 650 in
                // R1 and 11 in R2.
                ctx.R1 = 650;
                {
                    uint r = ctx.R5;
                    uint b = 0;
                    uint result = r + b;
                    /*c =*/
                    ctx.C = result < r;

                    /*v =*/
                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                {
                    {
                        ctx.N = /*s =*/
                        (int)(11) < 0;

                        ctx.Z = 11 == 0;
                        ctx.R2 = 11;
                    }
                }
                #line 802 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784145;
                Funcs.SetupBossFightHP(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784144)) {
                    return;
                }
                #line 803 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The leader value plus 12 becomes the camera argument in R0, with R1 = 16 loaded
                // just after.
                ctx.R4 = ctx.R4 + 12;
                {
                    uint r = ctx.R4;
                    uint b = 0;
                    uint result = r + b;
                    /*c =*/
                    ctx.C = result < r;

                    /*v =*/
                    ctx.V = (int)((r ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                {
                    {
                        ctx.N = /*s =*/
                        (int)(16) < 0;

                        ctx.Z = 16 == 0;
                        ctx.R1 = 16;
                    }
                }
                #line 802 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134784155;
                Funcs.ShiftCameraToPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134784154)) {
                    return;
                }
                #line 804 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint x = ctx.R13;
                    uint r0 = x;
                    // R4 and R5 are restored for the caller from R13 and R13+4, and R13 rises by
                    // 8.
                    ctx.R4 = Read32(r0, 1191200512U);
                    ctx.R5 = Read32(r0 + 4, 1191200512U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(r0, 2);
                    ctx.R13 = x + 8;
                }
                {
                    uint x = ctx.R13;
                    uint r0 = x;
                    // The saved link word is popped into R0 and R13 rises by 4, undoing the
                    // 12-byte push. The second argument to `Read32` is another fixed value.
                    ctx.R0 = Read32(r0, 1227901232U);
                    ctx.R13 = x + 4;
                }
                #line 808 "build/PMDSky/dungeons.c"
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // Equality with the masked entry link means a normal return. Only a different
                // target reaches the range check and the indirect jump.
                if ((ctx.R0 & ~1U) != LR) {
                    // Targets within 0x5A bytes above 134784086 throw, a window that includes
                    // every resume point of this method. For example, 134784100 - 134784086 = 14
                    // throws, while 134784200 gives 114, which is not below 90, so it jumps.
                    if ((ctx.R0 & ~1U) - 134784086U < 0x5A) {
                        throw Recomp.JumpError("SuicuneReFightDialogue", 134784158, ctx.R0);
                    }

                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
