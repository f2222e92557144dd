/*
 * Runs two routines on an emulated register context: arguments go in ctx.R0–R3 plus one stack
 * word, R4 and R5 are saved on entry and restored on exit, and the return address travels in
 * ctx.R14. EnteiPostStoryPreFightDialogue gets a leader and an entity and tests one byte of a
 * HasRecruitedMon result. When that byte is zero, it calls EnteiScreenFlash three times, each
 * followed by a dialogue call, and then sets up HP and moves the camera. Each step adds to
 * Scheduler.Cycles, and after each callee returns the code checks Recomp.IsUnwinding, so an unwind
 * either resumes here or keeps returning outward.
 */
using AGBModern;
using LibRecomp;

#pragma warning disable CS0164
#pragma warning disable CS0219

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
public static void EnteiPostStoryPreFightDialogue(RecompContext ctx)
{
    // This is the caller's return address with the low bit cleared. The epilogue compares the
    // popped return value against it to choose between a plain C# return and an indirect jump.
    uint NextPC = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    // Once the charged cycles reach Scheduler.NextEvent, pending events run before the body
    // starts. The same check appears at each loop head in EnteiScreenFlash.
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint SP_1_ = ctx.R13;
    uint SP_2_;
    // This pushes R4, R5 and R14 into the 12 bytes below SP, lowest address first, in the same
    // order the epilogue pops them.
    SP_2_ = SP_1_- 0xCu;
    Memory.Write32(SP_2_, ctx.R4);
    Memory.Write32(SP_2_ + 0x4u, ctx.R5);
    Memory.Write32(SP_2_ + 0x8u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(SP_2_, 3);
    ctx.R13 = SP_1_- 0xCu;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 holds the resume value for the call, and TryResumeAt later gets that value minus one. If
    // unwinding is active and resuming fails, the method returns at once and leaves its pushed
    // words on the stack.
    ctx.R14 = 134782451u;
    CutsceneGetLeader(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782450u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    {
        // Adding zero copies the CutsceneGetLeader result into R5, and C and V always come out
        // false. R0 then gets 0x12 as the argument for GetEntityFromMonsterBehavior.
        var a = ctx.R0;
        var b = 0u;
        var c = a + b;
        ctx.C = c < a;
        ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
        ctx.R5 = c;
        var x = 0x12u;
        ctx.N = (int)x < 0;
        ctx.Z = x == 0u;
        ctx.R0 = x;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134782459u;
    GetEntityFromMonsterBehavior(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782458u)) return;
    Scheduler.Cycles += 1+ CPUTiming.ROMFetch(2, 1, 2, 0, 1);
    {
        // This copies the entity result into R4, which is read again later for SetupBossFightHP,
        // and loads 0x10D into R0 for HasRecruitedMon.
        var a = ctx.R0;
        var b = 0u;
        var c = a + b;
        ctx.N = (int)c < 0;
        ctx.Z = c == 0u;
        ctx.C = c < a;
        ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
        ctx.R4 = c;
        ctx.R0 = 0x10Du;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134782467u;
    HasRecruitedMon(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782466u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Shifting left by 24 keeps only the low byte of the result, so the compare with zero sets Z
    // exactly when that byte is 0. For example, 0x100 becomes 0 and takes the Z branch, while
    // 0x101 does not.
    ctx.R0 = ctx.R0 << 24;
    {
        var a = ctx.R0;
        var b = 0u;
        var c = a - b;
        ctx.N = (int)c < 0;
        ctx.Z = c == 0u;
        ctx.C = a >= b;
        ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
    }
    // When the low byte is zero, this branch runs three rounds of EnteiScreenFlash, each followed
    // by DisplayDungeonDialogue_Async with a fixed R0 address. It then waits, sets up HP and moves
    // the camera.
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782493u;
        EnteiScreenFlash(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782492u)) return;
        Scheduler.Cycles += 1+ CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // Each dialogue call gets its own fixed address in R0. R4 and R5 are read again after
        // these calls and must still hold the entity and the leader.
        ctx.R0 = 135283472u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782499u;
        DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782498u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782503u;
        EnteiScreenFlash(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782502u)) return;
        Scheduler.Cycles += 1+ CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        ctx.R0 = 135283612u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782509u;
        DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782508u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782513u;
        EnteiScreenFlash(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782512u)) return;
        Scheduler.Cycles += 1+ CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        ctx.R0 = 135283648u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782519u;
        DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782518u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // DungeonWaitFrames_Async gets R0 = 10 and R1 = 70, the same pair EnteiScreenFlash passes
        // between its loops.
        ctx.R0 = 10u;
        {
            var x = 70u;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R1 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782527u;
        DungeonWaitFrames_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782526u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // 150 << 2 gives 600. SetupBossFightHP gets the entity from R4 in R0, 600 in R1 and 11 in
        // R2.
        ctx.R1 = 150u;
        ctx.R1 = ctx.R1 << 2;
        {
            var a = ctx.R4;
            var b = 0u;
            var c = a + b;
            ctx.C = c < a;
            ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
            ctx.R0 = c;
            var x = 0xBu;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R2 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782539u;
        SetupBossFightHP(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782538u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // ShiftCameraToPosition gets the leader value from R5 plus 12 in R0 and 0x10 in R1.
        ctx.R0 = ctx.R5;
        {
            var a = ctx.R0;
            var b = 0xCu;
            var c = a + b;
            ctx.C = c < a;
            ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
            ctx.R0 = c;
            var x = 0x10u;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R1 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782549u;
        ShiftCameraToPosition(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782548u)) return;
    }
    else
    {
        // When the low byte is nonzero, this branch calls sub_80866C4 with a fixed address in R0.
        // It skips the flashes, the HP setup and the camera move.
        Scheduler.Cycles += 1+ CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        ctx.R0 = 135283676u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782479u;
        sub_80866C4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782478u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    // The epilogue pops R4 and R5 from the two words at SP, then pops the saved R14 into R0 as the
    // return target. This frees all 12 pushed bytes.
    Scheduler.Cycles += 2+ CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    var SP_3_ = ctx.R13;
    var SP_4_ = SP_3_;
    ctx.R4 = Memory.Read32(SP_4_, 0x47004700u);
    ctx.R5 = Memory.Read32(SP_4_+ 0x4u, 0x47004700u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(SP_4_, 2);
    ctx.R13 = SP_3_+ 0x8u;
    var SP_5_ = ctx.R13;
    var SP_6_ = SP_5_;
    ctx.R0 = Memory.Read32(SP_6_, 0u);
    ctx.R13 = SP_5_+ 0x4u;
    var R0_1_ = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(R0_1_, (R0_1_ & 1u) != 0);
    // In the normal case the saved return address equals NextPC, so control goes back to the C#
    // caller.
    if ((R0_1_ & ~1u) == NextPC) return;
    // The unsigned subtraction lets one compare cover 0x8089DEE up to, but not including,
    // 0x8089E68, because anything below the start wraps to a huge value. Targets inside that span
    // throw JumpError, and all other targets go to Recomp.IndirectJump.
    if ((R0_1_ & ~1u) - 0x8089DEEu < 0x7Au) throw Recomp.JumpError("EnteiPostStoryPreFightDialogue", 0x8089E58u, R0_1_);
    Recomp.IndirectJump(ctx, R0_1_);
    return;
}

/// <summary>
/// After PlaySoundEffect(0x1ED), this runs three loops that each step R4 down from 250 by 10. Each
/// pass calls SetDungeonBGColorRGB and then DungeonRunFrameActions(70), and a 10/70 wait follows
/// each loop before sub_8085EB0 is called.
/// </summary>
public static void EnteiScreenFlash(RecompContext ctx)
{
    uint NextPC = ctx.R14 & ~1u;
    Scheduler.Cycles += 1+ CPUTiming.ROMFetch(1, 2, 3, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint SP_1_ = ctx.R13;
    uint SP_2_;
    SP_2_ = SP_1_- 0xCu;
    Memory.Write32(SP_2_, ctx.R4);
    Memory.Write32(SP_2_ + 0x4u, ctx.R5);
    Memory.Write32(SP_2_ + 0x8u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(SP_2_, 3);
    ctx.R13 = SP_1_- 0xCu;
    // This reserves one stack word below the saved registers. Each loop writes it before calling
    // SetDungeonBGColorRGB, as an extra value beyond R0–R3.
    ctx.R13 = ctx.R13- 0x4u;
    ctx.R0 = 0x1EDu;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134782579u;
    PlaySoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782578u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // The first loop starts R4 at 250 and lowers it by 10 on each pass.
    ctx.R4 = 0xFAu;
    do
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        // This computes R4 / 2 rounded toward zero: adding the sign bit before the arithmetic
        // shift corrects odd negatives. For example, -15 gives (-15 + 1) >> 1 = -7, while 250
        // simply gives 125.
        ctx.R2 = ctx.R4 >> 31;
        ctx.R2 = ctx.R4+ ctx.R2;
        ctx.R2 = (uint)((int)ctx.R2 >> 1);
        ctx.R0 = 1u;
        Memory.Write32(ctx.R13, ctx.R0);
        ctx.R0 = ctx.R4;
        {
            // The arguments become R0 = R4, R1 = R2 = R4 / 2, R3 = 1, with 1 in the stack word. On
            // the first pass that is 250, 125, 125, 1.
            var a = ctx.R2;
            var b = 0u;
            var c = a + b;
            ctx.C = c < a;
            ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
            ctx.R1 = c;
            var x = 1u;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R3 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782601u;
        SetDungeonBGColorRGB(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782600u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        {
            var x = 70u;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R0 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782607u;
        DungeonRunFrameActions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782606u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The loop exits after R4 drops to 149 or below, using the signed less-or-equal test Z or
        // N≠V. It runs 11 passes for 250, 240, ..., 150 and leaves with R4 = 140.
        ctx.R4 = ctx.R4- 0xAu;
        {
            var a = ctx.R4;
            var b = 0x95u;
            var c = a - b;
            ctx.N = (int)c < 0;
            ctx.Z = c == 0u;
            ctx.C = a >= b;
            ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
        }
        if (ctx.Z || ctx.N != ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    while (true);
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 10u;
    {
        var x = 70u;
        ctx.N = (int)x < 0;
        ctx.Z = x == 0u;
        ctx.R1 = x;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134782621u;
    DungeonWaitFrames_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782620u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // The second loop passes R0 = R4, R1 = R2 = 0, R3 = 1, and stores R5 (1) into the stack word
    // each pass.
    ctx.R4 = 0xFAu;
    ctx.R5 = 1u;
    do
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        Memory.Write32(ctx.R13, ctx.R5);
        {
            var a = ctx.R4;
            var b = 0u;
            var c = a + b;
            ctx.C = c < a;
            ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
            ctx.R0 = c;
            ctx.R1 = 0u;
            ctx.R2 = 0u;
            var x = 1u;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R3 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782639u;
        SetDungeonBGColorRGB(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782638u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        {
            var x = 70u;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R0 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782645u;
        DungeonRunFrameActions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782644u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The loop stops once R4 is 199 or less. It runs six passes for 250 down to 200 and exits
        // with R4 = 190.
        ctx.R4 = ctx.R4- 0xAu;
        {
            var a = ctx.R4;
            var b = 0xC7u;
            var c = a - b;
            ctx.N = (int)c < 0;
            ctx.Z = c == 0u;
            ctx.C = a >= b;
            ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
        }
        if (ctx.Z || ctx.N != ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    while (true);
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 10u;
    {
        var x = 70u;
        ctx.N = (int)x < 0;
        ctx.Z = x == 0u;
        ctx.R1 = x;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134782659u;
    DungeonWaitFrames_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782658u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // The third loop uses the same arguments as the first loop but ends at a different bound.
    ctx.R4 = 0xFAu;
    do
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        ctx.R2 = ctx.R4 >> 31;
        ctx.R2 = ctx.R4+ ctx.R2;
        ctx.R2 = (uint)((int)ctx.R2 >> 1);
        ctx.R0 = 1u;
        Memory.Write32(ctx.R13, ctx.R0);
        ctx.R0 = ctx.R4;
        {
            var a = ctx.R2;
            var b = 0u;
            var c = a + b;
            ctx.C = c < a;
            ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
            ctx.R1 = c;
            var x = 1u;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R3 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782681u;
        SetDungeonBGColorRGB(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782680u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        {
            var x = 70u;
            ctx.N = (int)x < 0;
            ctx.Z = x == 0u;
            ctx.R0 = x;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134782687u;
        DungeonRunFrameActions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782686u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // This compare updates N and V but not Z, so the exit condition is signed R4 < 0. It runs
        // 26 passes from 250 down to 0, the last call gets 0, 0, 0, and it exits at R4 = -10.
        ctx.R4 = ctx.R4- 0xAu;
        {
            var a = ctx.R4;
            var b = 0u;
            var c = a - b;
            ctx.N = (int)c < 0;
            ctx.C = a >= b;
            ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
        }
        if (ctx.N != ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    while (true);
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 10u;
    {
        var x = 70u;
        ctx.N = (int)x < 0;
        ctx.Z = x == 0u;
        ctx.R1 = x;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134782701u;
    DungeonWaitFrames_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782700u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134782705u;
    // No argument register is loaded before this call.
    sub_8085EB0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134782704u)) return;
    Scheduler.Cycles += 2+ CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // This frees the extra stack word, then pops R4, R5 and the saved return address the same way
    // as EnteiPostStoryPreFightDialogue.
    ctx.R13 = ctx.R13+ 0x4u;
    var SP_3_ = ctx.R13;
    var SP_4_ = SP_3_;
    ctx.R4 = Memory.Read32(SP_4_, 0x47004700u);
    ctx.R5 = Memory.Read32(SP_4_+ 0x4u, 0x47004700u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(SP_4_, 2);
    ctx.R13 = SP_3_+ 0x8u;
    var SP_5_ = ctx.R13;
    var SP_6_ = SP_5_;
    ctx.R0 = Memory.Read32(SP_6_, 0x01ED01EDu);
    ctx.R13 = SP_5_+ 0x4u;
    var R0_1_ = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(R0_1_, (R0_1_ & 1u) != 0);
    if ((R0_1_ & ~1u) == NextPC) return;
    // The return test works as in the caller. Here 0x8089E6A + 0x92 = 0x8089EFC marks the end of
    // the span that throws JumpError.
    if ((R0_1_ & ~1u) - 0x8089E6Au < 0x92u) throw Recomp.JumpError("EnteiScreenFlash", 0x8089EF6u, R0_1_);
    Recomp.IndirectJump(ctx, R0_1_);
    return;
}

    }
}
