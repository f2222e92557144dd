/*
 * Drives an emulated register context through a fixed chain of calls that play a scripted scene
 * around the entity returned for behavior 13. Arguments go in R0–R3 and results come back in R0.
 * R5 keeps the cutscene leader and R4 the found entity across calls; both are saved with the link
 * register in a 12-byte stack frame and restored on exit. After a setup call, the low byte
 * returned by sub_8086AE4(144) picks the path. Nonzero passes one address to sub_80866C4 and
 * leaves; zero runs the long sequence of flashes, dialogues, waits, the sub_8088484 colour ramp,
 * boss HP setup and a camera shift.
 */
using System;
using System.Runtime.CompilerServices;

using AGBModern;
using LibRecomp;

using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
public static partial class Funcs {

public static partial class Original {

[MethodImpl(MethodImplOptions.AggressiveOptimization)]
public static void ArticunoPostStoryPreFightDialogue(RecompContext ctx) {
    // Return target with bit 0 (the Thumb flag) cleared; at exit it is compared with the popped
    // return address to choose between a plain return and IndirectJump.
    uint r14_start = ctx.R14 & ~1u;
L100000:
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    // This routine checks the scheduler's event deadline only here at entry; every later step only
    // adds to the cycle count.
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    // Reserve three words and save R4, R5 and R14, because R4 and R5 are reused across calls and
    // each call overwrites R14.
    ctx.R13 = (uint)(ctx.R13 - 12);
L100004:
    Memory.Write32(ctx.R13 + 0u, ctx.R4);
    Memory.Write32(ctx.R13 + 4u, ctx.R5);
    Memory.Write32(ctx.R13 + 8u, ctx.R14);
    // Takes back the cycle saving that CPUTiming reports for three sequential stores at R13.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Before each call R14 holds the resume address with bit 0 set; the value checked by
    // TryResumeAt afterwards is the same address with bit 0 cleared, e.g. 0x808839F gives
    // 134775710 (0x808839E).
    ctx.R14 = 0x808839Fu;
    Funcs.CutsceneGetLeader(ctx);
    // If the context is unwinding, this routine stops unless TryResumeAt accepts the matching
    // resume address; the same check follows every call below.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775710u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    {
        // Keeps the leader returned in R0 in R5; adding zero leaves C and V cleared and leaves N
        // and Z untouched.
        uint cv = ctx.R0, co = 0u;
        uint res = (uint)(cv + co);
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R5 = res;
    }
L100006:
    ctx.R0 = 13u;
    ctx.N = ((short)ctx.R0) < 0; ctx.Z = (ctx.R0) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883A7u;
    Funcs.GetEntityFromMonsterBehavior(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775718u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    {
        // The found entity stays in R4 for every later call, and since R0 still holds it,
        // sub_8086448 receives it as its argument.
        uint cv = ctx.R0, co = 0u;
        uint res = (uint)(cv + co);
        ctx.N = ((int)res) < 0; ctx.Z = res == 0;
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R4 = res;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883ADu;
    Funcs.sub_8086448(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775724u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
L100007:
    ctx.R0 = 144u;
    ctx.N = ((short)ctx.R0) < 0; ctx.Z = (ctx.R0) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883B3u;
    Funcs.sub_8086AE4(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775730u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
L10000A:
    ctx.R0 = ctx.R0 << 24;
    {
        uint rn = ctx.R0, rm = 0u;
        uint res = (uint)(rn - rm);
        ctx.N = ((int)res) < 0; ctx.Z = res == 0;
        ctx.C = rn >= rm;
        ctx.V = (int)((rn ^ rm) & (rn ^ res)) < 0;
    }
    // A zero byte runs the full sequence at L80ABA8C; a nonzero byte falls through to a single
    // sub_80866C4 call.
    if (ctx.Z) { // BEQ
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        {
L10000D:
            goto L80ABA8C;
        }
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
    // Nonzero path: passes 0x8102A9C to sub_80866C4, then skips straight to the shared epilogue.
    ctx.R0 = 0x8102A9Cu;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883BFu;
    Funcs.sub_80866C4(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775742u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto after_8;
L80ABA8C:
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
L80ABA8E:
    ctx.R0 = 0x203B418u;
    ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
    ctx.R1 = 0xE265u;
    {
        uint cv = ctx.R0, co = ctx.R1;
        uint res = (uint)(cv + co);
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R0 = res;
    }
    ctx.R1 = 7u;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    // sub_807EAA0 receives R0 = 0 and R1 = 1.
    ctx.R0 = 0x0u;
    ctx.R1 = 1u;
    ctx.N = ((int)ctx.R1) < 0; ctx.Z = (ctx.R1) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883D9u;
    Funcs.sub_807EAA0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775768u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883DDu;
    Funcs.ArticunoScreenFlash(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775772u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
L80ABAB1:
    ctx.R14 = 0x80883E1u;
    Funcs.sub_8086738(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775776u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
L80ABAB6:
    ctx.R0 = 0xEDu;
    // 0xED << 1 = 474 is the id passed to PlaySoundEffect; C is taken from bit 31 of the result,
    // which is clear.
    ctx.R0 = ctx.R0 << 1;
    ctx.N = ((int)ctx.R0) < 0; ctx.Z = (ctx.R0) == 0; ctx.C = (ctx.R0 & 0x80000000u) != 0u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883E9u;
    Funcs.PlaySoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775784u)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
    ctx.R0 = 0x8102984u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883EFu;
    Funcs.DisplayDungeonDialogue_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775790u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // Waits 10 frames, with 0x46 (70) in R1.
    ctx.R0 = 0xAu;
    ctx.R1 = 0x46u;
    ctx.N = ((short)ctx.R1) < 0; ctx.Z = (ctx.R1) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883F7u;
    Funcs.DungeonWaitFrames_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775798u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    {
        // Passes the entity in R4 to sub_8088484, the background colour ramp defined below.
        uint cv = ctx.R4, co = 0u;
        uint res = (uint)(cv + co);
        ctx.N = ((int)res) < 0; ctx.Z = res == 0;
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R0 = res;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80883FDu;
    Funcs.sub_8088484(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775804u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088401u;
    Funcs.ArticunoScreenFlash(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775808u)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
    ctx.R0 = 0x81029B4u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088407u;
    Funcs.DisplayDungeonDialogue_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775814u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
L80ABADE:
    {
        // sub_806CDD4 gets the entity with R1 = 15 and R2 = 0; later calls pass 16 and then 15
        // again, each followed by a flash and a dialogue.
        uint cv = ctx.R4, co = 0u;
        uint res = (uint)(cv + co);
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R0 = res;
    }
    ctx.R1 = 0xFu;
    ctx.R2 = 0x0u;
    ctx.N = ((int)ctx.R2) < 0; ctx.Z = (ctx.R2) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088411u;
    Funcs.sub_806CDD4(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775824u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088415u;
    Funcs.ArticunoScreenFlash(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775828u)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
    ctx.R0 = 0x8102A18u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x808841Bu;
    Funcs.DisplayDungeonDialogue_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775834u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
L80ABAFE:
    {
        uint cv = ctx.R4, co = 0u;
        uint res = (uint)(cv + co);
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R0 = res;
    }
    ctx.R1 = 0x10u;
    ctx.R2 = 0x0u;
    ctx.N = ((int)ctx.R2) < 0; ctx.Z = (ctx.R2) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088425u;
    Funcs.sub_806CDD4(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775844u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088429u;
    Funcs.ArticunoScreenFlash(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775848u)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
    ctx.R0 = 0x8102A24u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x808842Fu;
    Funcs.DisplayDungeonDialogue_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775854u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088433u;
    Funcs.ArticunoScreenFlash(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775858u)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
    ctx.R0 = 0x8102A74u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088439u;
    Funcs.DisplayDungeonDialogue_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775864u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
L80ABB2E:
    {
        uint cv = ctx.R4, co = 0u;
        uint res = (uint)(cv + co);
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R0 = res;
    }
    ctx.R1 = 0xFu;
    ctx.R2 = 0x0u;
    ctx.N = ((int)ctx.R2) < 0; ctx.Z = (ctx.R2) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088443u;
    Funcs.sub_806CDD4(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775874u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
L80ABB3A:
    ctx.R0 = 0x28u;
    ctx.R1 = 0x46u;
    ctx.N = ((short)ctx.R1) < 0; ctx.Z = (ctx.R1) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x808844Bu;
    Funcs.DungeonWaitFrames_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775882u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
L80ABB48:
    ctx.R1 = 0xE1u;
    ctx.R1 = ctx.R1 << 1;
    {
        uint cv = ctx.R4, co = 0u;
        uint res = (uint)(cv + co);
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R0 = res;
    }
    ctx.R2 = 0xBu;
    ctx.N = ((int)ctx.R2) < 0; ctx.Z = (ctx.R2) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088457u;
    Funcs.SetupBossFightHP(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775894u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
L80ABB54:
    ctx.R0 = ctx.R5;
    {
        uint cv = ctx.R0, co = 0xCu;
        uint res = (uint)(cv + co);
        ctx.C = res < cv;
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R0 = res;
    }
    ctx.R1 = 0x10u;
    ctx.N = ((int)ctx.R1) < 0; ctx.Z = (ctx.R1) == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8088461u;
    Funcs.ShiftCameraToPosition(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775904u)) return;
// Both paths meet here: R4 and R5 are restored from the frame, and the saved return address is
// popped into R0.
after_8:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
L80ABB68:
    ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
    ctx.R5 = Memory.Read32(ctx.R13 + 4u, 0x47004700u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
    ctx.R13 = (uint)(ctx.R13 + 8);
L80ABB6C:
    ctx.R0 = Memory.Read32(ctx.R13, 0u);
    ctx.R13 = (uint)(ctx.R13 + 4);
L80ABB6E:
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (((ctx.R0 >> 0) & 1u) & 0x1) != 0);
    // A popped address equal to r14_start returns normally. Any other address goes to
    // IndirectJump, unless it falls in the 234-byte span starting at 134775706 (0x808839A), which
    // throws JumpError.
    if (((ctx.R0 & ~1u)) != r14_start) {
        if (((ctx.R0 & ~1u) - 134775706u) < 234u) throw Recomp.JumpError("ArticunoPostStoryPreFightDialogue", 0x08088464u, ctx.R0);
        Recomp.IndirectJump(ctx, ctx.R0);
        return;
    }
    return;
}

}

}

}
