/*
 * Runs a fixed cutscene script as a straight-line Thumb routine on the emulated register context
 * `ctx`. It first saves r4–r6 and the link register on the emulated stack. It then stores the r0
 * results of CutsceneGetLeader, CutsceneGetPartner and GetEntityFromMonsterBehavior in r5, r4 and
 * r6. Those three registers feed later calls to dialogue, frame waits, facing changes, screen
 * flashes, sound, boss HP setup and a final camera shift. Each call step charges ROM fetch cycles
 * to Scheduler.Cycles, sets r14 to an odd return address, and after the call either carries on,
 * resumes, or returns at once if the callee is unwinding. At the end it restores the saved
 * registers and leaves through the saved return address.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
/// <summary>
/// Expects r13 to point just above at least 16 writable bytes of emulated stack and r14 to hold the
/// caller's return address. Arguments for each callee go in r0–r3, and callee results are read back
/// from r0. The method relies on every callee leaving r4–r6 and r13 as it found them, as the ARM
/// calling convention requires; otherwise the saved entity values and the final pop would be wrong.
/// </summary>
public static void MoltresPreFightDialogue(RecompContext ctx) {
// Keeps the entry return address with the Thumb bit cleared. The exit code compares the popped
// return target against it to decide whether a plain C# return is enough. For example, a caller
// link value of 0x8001235 is stored as 0x8001234.
uint addr = ctx.R14 & ~1U;
// cy += fetch(0, 1, 2, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
// Scheduled events are only serviced here, at entry, once the fetch cost pushes the cycle count to
// NextEvent. Later steps only add cycles, and catching up is left to the callees.
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
// push {r4, r5, r6, lr}
uint old_sp = ctx.R13;
// Lays out the frame as r4 at new_sp, r5 at +4, r6 at +8 and the link value at +12. For example,
// an SP of 0x3007e00 becomes 0x3007df0, with the link value stored at 0x3007dfc. The pop at the
// end reads the same offsets back.
uint new_sp = old_sp - 16;
Memory.Write32(new_sp, ctx.R4);
Memory.Write32(new_sp + 4, ctx.R5);
Memory.Write32(new_sp + 8, ctx.R6);
Memory.Write32(new_sp + 12, ctx.R14);
// The cycle count is reduced by the amount CPUTiming.SequentialSaving reports for this run of four
// consecutive words starting at new_sp. The same adjustment is made for the three-word pop at the
// end.
Scheduler.Cycles -= CPUTiming.SequentialSaving(new_sp, 4);
// SP is only lowered after all four writes, so nothing sees the new top of stack before the frame
// is filled.
ctx.R13 = old_sp - 16;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// The link value is the return address with bit 0 set to mark Thumb state. Each call passes the
// callee an odd value, one more than the resume address used just after it.
ctx.R14 = 0x808792b;
Funcs.CutsceneGetLeader(ctx);
// If the callee set Recomp.IsUnwinding, TryResumeAt is asked whether execution can pick up at the
// halfword after this call (0x808792a). If not, the method returns at once and leaves the rest of
// the script unrun in this frame. Every later call repeats this check with its own address.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808792a)) return;
// cy += fetch(3, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// adds r5, r0, #0
{
    // Copies the first callee result from r0 into r5 so it survives later calls. Adding zero can
    // never carry or overflow, so C and V always end up false here; N and Z mirror the value.
    uint rn = ctx.R0;
    uint imm = 0;
    uint result = rn + imm;
    ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R5 = result;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087931;
Funcs.CutsceneGetPartner(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087930)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// adds r4, r0, #0
{
    uint rn = ctx.R0;
    uint imm = 0;
    uint result = rn + imm;
    // N and Z are not written because the movs that follows sets them before any call can see the
    // flags. C and V are still written because movs leaves them alone. The same pattern of writing
    // only the flags that survive appears throughout.
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    // r4 now holds the CutsceneGetPartner result, which is passed as r0 to several later calls.
    ctx.R4 = result;
}
// movs r0, #9
{
    // r0 = 9 is the only argument set before GetEntityFromMonsterBehavior. The entity it returns
    // is kept in r6.
    uint imm = 9;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R0 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087939;
Funcs.GetEntityFromMonsterBehavior(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087938)) return;
// cy += fetch(5, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
// adds r6, r0, #0
{
    uint rn = ctx.R0;
    uint imm = 0;
    uint result = rn + imm;
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    // r6 holds this entity for the later MoltresDropInEffect and SetupBossFightHP calls near the
    // end.
    ctx.R6 = result;
}
// movs r0, #12
{
    uint imm = 12;
    // No flags are set because the next movs overwrites N and Z.
    ctx.R0 = imm;
}
// movs r1, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087943;
// Called with r0 = 12 and r1 = 5. The later calls to this routine pass either (12, 5) or (9, 5).
Funcs.MoltresScreenFlash1(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087942)) return;
// cy += fetch(2, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087947;
// No argument registers are set up here, so the callee receives whatever the previous callee left
// in r0–r3. Moving a register write above this call would change what it sees.
Funcs.sub_8086500(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087946)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x808794f;
// The pair r0 = 10, r1 = 70 is the argument set used after most dialogue calls in this script. A
// few waits use r0 = 4 instead.
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808794e)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8101a9c
ctx.R0 = 0x8101a9c;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// r0 carries a constant pointer taken from the literal pool as the only argument. The step just
// above charges one extra cycle on top of the fetch cost for that ldr.
ctx.R14 = 0x8087955;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087954)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x808795d;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808795c)) return;
// cy += fetch(6, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// adds r0, r4, #0
{
    uint rn = ctx.R4;
    uint imm = 0;
    uint result = rn + imm;
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    // r0 = r4, the CutsceneGetPartner result, is the first argument of CutsceneLookDir. Together
    // with r1 = 4, r2 = 1 and r3 = 5, it forms the four-register argument list.
    ctx.R0 = result;
}
// movs r1, #4
{
    uint imm = 4;
    ctx.R1 = imm;
}
// movs r2, #1
{
    uint imm = 1;
    ctx.R2 = imm;
}
// movs r3, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R3 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087969;
// Only r0–r3 are set, so any flags the callee reads come from the last movs, which leaves N false
// and Z false.
Funcs.CutsceneLookDir_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087968)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #4
{
    uint imm = 4;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087971;
// Same wait routine, called with the shorter r0 = 4 and r1 = 70.
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087970)) return;
// cy += fetch(3, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// adds r0, r4, #0
{
    uint rn = ctx.R4;
    uint imm = 0;
    uint result = rn + imm;
    // All four flags are written here because a call follows immediately and no later instruction
    // replaces them.
    ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R0 = result;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087977;
// Receives the value from r4 in r0 and nothing else prepared.
Funcs.CutsceneLookAroundEffect_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087976)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x808797f;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808797e)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8101ad4
ctx.R0 = 0x8101ad4;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087985;
// Dialogue steps always follow the same order: load the pointer, display it, then wait with (10,
// 70).
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087984)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x808798d;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808798c)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #12
{
    uint imm = 12;
    ctx.R0 = imm;
}
// movs r1, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087995;
Funcs.MoltresScreenFlash1(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087994)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #9
{
    uint imm = 9;
    ctx.R0 = imm;
}
// movs r1, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x808799d;
// Called with r0 = 9 and r1 = 5, right after MoltresScreenFlash1 with (12, 5). This pairing recurs
// later with different first arguments.
Funcs.MoltresScreenFlash2(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808799c)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8101c30
ctx.R0 = 0x8101c30;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879a3;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879a2)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879ab;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879aa)) return;
// cy += fetch(6, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// adds r0, r4, #0
{
    uint rn = ctx.R4;
    uint imm = 0;
    uint result = rn + imm;
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R0 = result;
}
// movs r1, #4
{
    uint imm = 4;
    ctx.R1 = imm;
}
// movs r2, #1
{
    uint imm = 1;
    ctx.R2 = imm;
}
// movs r3, #2
{
    uint imm = 2;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R3 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879b7;
// The second argument set for CutsceneLookDir on r4: (4, 1, 2) after the earlier (4, 1, 5).
Funcs.CutsceneLookDir_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879b6)) return;
// cy += fetch(6, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// adds r0, r5, #0
{
    // Switches the target to r5, the CutsceneGetLeader result, with r1 = 4, r2 = 2 and r3 = 6.
    uint rn = ctx.R5;
    uint imm = 0;
    uint result = rn + imm;
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R0 = result;
}
// movs r1, #4
{
    uint imm = 4;
    ctx.R1 = imm;
}
// movs r2, #2
{
    uint imm = 2;
    ctx.R2 = imm;
}
// movs r3, #6
{
    uint imm = 6;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R3 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879c3;
Funcs.CutsceneLookDir_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879c2)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8101cbc
ctx.R0 = 0x8101cbc;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879c9;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879c8)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879d1;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879d0)) return;
// cy += fetch(6, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// adds r0, r4, #0
{
    uint rn = ctx.R4;
    uint imm = 0;
    uint result = rn + imm;
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R0 = result;
}
// movs r1, #4
{
    uint imm = 4;
    ctx.R1 = imm;
}
// movs r2, #2
{
    uint imm = 2;
    ctx.R2 = imm;
}
// movs r3, #6
{
    uint imm = 6;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R3 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879dd;
// r4 gets the same (4, 2, 6) arguments that r5 received before the dialogue above.
Funcs.CutsceneLookDir_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879dc)) return;
// cy += fetch(2, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879e1;
// Another call with no arguments prepared; registers are inherited from the wait that precedes it.
Funcs.sub_8086690(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879e0)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8101d8c
ctx.R0 = 0x8101d8c;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879e7;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879e6)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879ef;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879ee)) return;
// cy += fetch(3, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// movs r0, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R0 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879f5;
// Called once with r0 = 5 and, after a short wait, again with r0 = 4.
Funcs.sub_8085930(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879f4)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #4
{
    uint imm = 4;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80879fd;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80879fc)) return;
// cy += fetch(3, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// movs r0, #4
{
    uint imm = 4;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R0 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a03;
Funcs.sub_8085930(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a02)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x2f2
ctx.R0 = 0x2f2;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a09;
// r0 = 0x2f2 is the sole argument to PlaySoundEffect, loaded from the literal pool like the
// dialogue pointers.
Funcs.PlaySoundEffect(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a08)) return;
// cy += fetch(2, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a0d;
// DungeonStopBGM and MoltresScreenDarken run back to back with no registers set up in between.
Funcs.DungeonStopBGM(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a0c)) return;
// cy += fetch(2, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a11;
Funcs.MoltresScreenDarken(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a10)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8101da0
ctx.R0 = 0x8101da0;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a17;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a16)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a1f;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a1e)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8101e1c
ctx.R0 = 0x8101e1c;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a25;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a24)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a2d;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a2c)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x1cf
ctx.R0 = 0x1cf;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a33;
// r0 = 0x1cf is the second sound argument loaded as a literal.
Funcs.PlaySoundEffect(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a32)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// adds r0, r4, #0
{
    uint rn = ctx.R4;
    uint imm = 0;
    uint result = rn + imm;
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R0 = result;
}
// movs r1, #4
{
    uint imm = 4;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a3b;
// Passes r0 = r4 and r1 = 4. N and Z reflect r1 = 4 at the call, so both are false.
Funcs.sub_80856E0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a3a)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a43;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a42)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8101eac
ctx.R0 = 0x8101eac;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a49;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a48)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a51;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a50)) return;
// cy += fetch(2, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a55;
// Called with no prepared arguments, as it is again after MoltresDropInEffect.
Funcs.MoltresScreenFlash3(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a54)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #0xed
{
    uint imm = 237;
    // The value placed in r0 is 237 shifted left by one, giving 474 (0x1da), and that is what
    // PlaySoundEffect receives. Carry takes bit 31 of 237, which is 0, so C ends up false; N and Z
    // follow 474.
    uint tmp1 = imm << 1;
    ctx.N = (int)tmp1 < 0; ctx.Z = tmp1 == 0; ctx.C = (imm & (1U << (32 - 1))) != 0;
    ctx.R0 = tmp1;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a5d;
Funcs.PlaySoundEffect(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a5c)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8102070
ctx.R0 = 0x8102070;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a63;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a62)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a6b;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a6a)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #9
{
    uint imm = 9;
    ctx.R0 = imm;
}
// movs r1, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a73;
Funcs.MoltresScreenFlash1(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a72)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #11
{
    uint imm = 11;
    ctx.R0 = imm;
}
// movs r1, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a7b;
// Here the flash pair is (9, 5) into MoltresScreenFlash1 followed by (11, 5) into this call.
Funcs.MoltresScreenFlash2(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a7a)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x81020a4
ctx.R0 = 0x81020a4;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a81;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a80)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a89;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a88)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #12
{
    uint imm = 12;
    ctx.R0 = imm;
}
// movs r1, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a91;
Funcs.MoltresScreenFlash1(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a90)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #9
{
    uint imm = 9;
    ctx.R0 = imm;
}
// movs r1, #5
{
    uint imm = 5;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a99;
Funcs.MoltresScreenFlash2(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a98)) return;
// cy += fetch(3, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// adds r0, r6, #0
{
    uint rn = ctx.R6;
    uint imm = 0;
    uint result = rn + imm;
    ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R0 = result;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087a9f;
// r0 = r6, the entity from GetEntityFromMonsterBehavior, is the only argument. All four flags are
// set because the call follows immediately.
Funcs.MoltresDropInEffect(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087a9e)) return;
// cy += fetch(2, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087aa3;
Funcs.sub_808663C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087aa2)) return;
// cy += fetch(2, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087aa7;
Funcs.MoltresScreenFlash3(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087aa6)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x81020d4
ctx.R0 = 0x81020d4;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087aad;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087aac)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087ab5;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087ab4)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #11
{
    uint imm = 11;
    ctx.R0 = imm;
}
// movs r1, #6
{
    uint imm = 6;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087abd;
// Called with r0 = 11 and r1 = 6, the only use of 6 as the second argument in this script.
Funcs.MoltresScreenFlash2(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087abc)) return;
// cy += 1 + fetch(1, 1, 2, 0, 1)
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
// ldr r0, =0x8102108
ctx.R0 = 0x8102108;
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087ac3;
Funcs.DisplayDungeonDialogue_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087ac2)) return;
// cy += fetch(4, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// movs r0, #10
{
    uint imm = 10;
    ctx.R0 = imm;
}
// movs r1, #70
{
    uint imm = 70;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087acb;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087aca)) return;
// cy += fetch(6, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// movs r1, #0xc8
{
    uint imm = 200;
    // r1 becomes 200 shifted left by one, which is 400. No flags are written because the following
    // instructions set them before the call.
    imm = imm << 1;
    ctx.R1 = imm;
}
// adds r0, r6, #0
{
    uint rn = ctx.R6;
    uint imm = 0;
    uint result = rn + imm;
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R0 = result;
}
// movs r2, #0xb
{
    uint imm = 11;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    ctx.R2 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087ad7;
// Arguments are r0 = r6 (the entity), r1 = 400 and r2 = 11.
Funcs.SetupBossFightHP(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087ad6)) return;
// cy += fetch(5, 0, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
// adds r5, #0xc
{
    uint rn = ctx.R5;
    uint imm = 12;
    uint result = rn + imm;
    // r5 is advanced by 12 in place without touching flags. It is then copied to r0, so
    // ShiftCameraToPosition receives the address 12 bytes past the CutsceneGetLeader result. For
    // example, 0x2001000 becomes 0x200100c.
    ctx.R5 = result;
}
// adds r0, r5, #0
{
    uint rn = ctx.R5;
    uint imm = 0;
    uint result = rn + imm;
    ctx.C = result < rn;
    ctx.V = (int)((rn ^ result) & (imm ^ result)) < 0;
    ctx.R0 = result;
}
// movs r1, #0x10
{
    uint imm = 16;
    ctx.N = (int)imm < 0; ctx.Z = imm == 0;
    // r1 = 16 is the second argument to the camera shift.
    ctx.R1 = imm;
}
// cy += fetch(1, 1, 0, 0, 0)
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8087ae1;
Funcs.ShiftCameraToPosition(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087ae0)) return;
// cy += 2 + fetch(0, 0, 1, 1, 1)
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
// pop {r4, r5, r6}
uint sp = ctx.R13;
// Reads r4–r6 back from the frame written at entry. This only restores the caller's values if
// every callee left r13 balanced.
uint target = sp;
ctx.R4 = Memory.Read32(target, 0x47004700);
ctx.R5 = Memory.Read32(target + 4, 0x47004700);
ctx.R6 = Memory.Read32(target + 8, 0x47004700);
Scheduler.Cycles -= CPUTiming.SequentialSaving(target, 3);
// r13 now points at the saved link value, 12 bytes up, which the next pop reads.
ctx.R13 = sp + 12;
// pop {r0}
uint sp2 = ctx.R13;
uint pop_addr = sp2;
// The saved link value is popped into r0 rather than pc. This replaces whatever
// ShiftCameraToPosition returned in r0, and r13 ends back at its value on entry.
ctx.R0 = Memory.Read32(pop_addr, 0);
ctx.R13 = sp2 + 4;
// bx r0
uint pop_target = ctx.R0;
// Bit 0 of the target decides the Thumb state passed to JumpCycles. An odd link value such as
// 0x8001235 is charged as a Thumb jump.
Scheduler.Cycles += CPUTiming.JumpCycles(pop_target, (pop_target & 1U) != 0);
// When the popped target equals the entry return address, returning from this C# method is enough,
// because the caller continues from there.
if ((pop_target & ~1U) != addr) {
    // A target that falls inside this routine's own address range, 0x8087926 up to but not
    // including 0x8087b20, cannot be entered as straight-line C#. It is reported as a JumpError
    // tagged with the bx address 0x8087ae4.
    if ((pop_target & ~1U) >= 0x8087926 && (pop_target & ~1U) < 0x8087b20) throw Recomp.JumpError("MoltresPreFightDialogue", 0x8087ae4, pop_target);
// Any other target is handed to Recomp.IndirectJump along with its Thumb bit, so control continues
// there instead of returning to the C# caller.
LibRecomp.Recomp.IndirectJump(ctx, pop_target);
}
}
    }
}
