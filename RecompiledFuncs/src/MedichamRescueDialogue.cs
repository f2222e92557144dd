/*
 * Runs a fixed cutscene sequence for one entity, with each block carrying out the Thumb
 * instruction named in the comment above it on the register file held in ctx. It gets an entity
 * pointer from GetEntityFromMonsterBehavior with r0 = 7 and keeps it in r5. That pointer is passed
 * as r0 to the look, sprite, position and faint helpers, between four DisplayDungeonDialogue calls
 * and eleven DungeonWaitFrames calls. A 24-pass loop calls IncreaseEntityPixelPos and
 * DungeonRunFrameActions, and the method then writes two bytes through the pointer stored at
 * 0x0203B418. Each step adds its cost to Scheduler.Cycles, and after every call the method returns
 * at once when the runtime is unwinding and cannot resume right after that call.
 */
using System;
using LibRecomp;
using static LibRecomp.Flags;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes and returns everything through ctx registers and emulated memory; on a normal exit
        /// r4, r5 and r13 are back at their entry values, while r0–r3 and the flags hold whatever
        /// the last steps left.
        /// </summary>
        public static void MedichamRescueDialogue(RecompContext ctx)
        {
            // Bit 0 of a Thumb return address only marks Thumb state, so it is cleared here and in
            // the final check; a caller lr of 0x08012345 is stored as 0x08012344, and a popped
            // 0x08012345 then counts as a normal return.
            uint saved_return = ctx.R14 & 0xFFFFFFFE;
            // Every fetch and memory access is charged to Scheduler.Cycles as it happens, so the
            // event check below sees the cost of the entry fetch.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending events are serviced before the push below saves r4, r5 and lr; lr must be
            // saved because every bl in the body overwrites R14, and r4 and r5 are saved because
            // the body reuses them.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // 0x0808CA1C: push {r4, r5, lr}
            { uint _t = ctx.R13; uint _a = _t - 12; Write32(_a, ctx.R4); Write32(_a + 4, ctx.R5); Write32(_a + 8, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 3); ctx.R13 = _t - 12; }
            // 0x0808CA1E: movs r0, #0x7
            ctx.N = SignedLT(ctx.R0 = 0x7, 0);
            ctx.Z = (ctx.R0 == 0);
            // r0 is now 7, the only register set before GetEntityFromMonsterBehavior; the r0 it
            // returns is copied into r5 right after the call and kept there for the rest of the
            // method.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA20: bl GetEntityFromMonsterBehavior
            ctx.R14 = (0x0808CA20u + 4) | 1;
            GetEntityFromMonsterBehavior(ctx);
            // If the callee left the runtime unwinding, execution continues here only when
            // Recomp.TryResumeAt accepts the address just after the bl; otherwise the method
            // returns at once and skips every later step, the stack pops included. The same check
            // follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA20u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x0808CA24: adds r5, r0, #0x0
            { uint _a = ctx.R0, _b = 0x0; uint _res = _a + _b; ctx.N = SignedLT(_res, 0); ctx.Z = (_res == 0); ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R5 = _res; }
            // adds with a zero immediate works as a flag-setting move, so r5 and r0 both hold the
            // entity pointer; with a zero addend carry and overflow always come out clear.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA26: bl CutsceneLookAroundEffect
            ctx.R14 = (0x0808CA26u + 4) | 1;
            // r0 still holds the entity pointer here, because the adds above copied r0 into r5
            // without changing r0.
            CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA26u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CA2A: movs r0, #0xA
            ctx.N = SignedLT(ctx.R0 = 0xA, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CA2C: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            // Each DungeonWaitFrames call in this method gets r1 = 0x46, and only r0 varies
            // between calls: 10, 32, 20 or 4.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA2E: bl DungeonWaitFrames
            ctx.R14 = (0x0808CA2Eu + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA2Eu + 4)) return;
            // The extra cycle added before the ROMFetch appears before every pc-relative ldr in
            // this method.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // 0x0808CA32: ldr r0, =0x08106778
            ctx.R0 = 0x08106778u; // pc-relative
            // r0 is set straight from the constant, so no emulated memory read happens for this
            // ldr; the resulting ROM address is DisplayDungeonDialogue's only argument.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA34: bl DisplayDungeonDialogue
            ctx.R14 = (0x0808CA34u + 4) | 1;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA34u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CA38: movs r0, #0xA
            ctx.N = SignedLT(ctx.R0 = 0xA, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CA3A: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA3C: bl DungeonWaitFrames
            ctx.R14 = (0x0808CA3Cu + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA3Cu + 4)) return;
            // The following adds sets only C and V, because the movs r1 that comes next overwrites
            // N and Z before anything reads them.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // 0x0808CA40: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // 0x0808CA42: movs r1, #0x4
            ctx.N = SignedLT(ctx.R1 = 0x4, 0);
            ctx.Z = (ctx.R1 == 0);
            // 0x0808CA44: movs r2, #0x2
            ctx.N = SignedLT(ctx.R2 = 0x2, 0);
            ctx.Z = (ctx.R2 == 0);
            // 0x0808CA46: movs r3, #0x4
            ctx.N = SignedLT(ctx.R3 = 0x4, 0);
            ctx.Z = (ctx.R3 == 0);
            // CutsceneLookDir gets the entity in r0 with r1 = 4, r2 = 2, r3 = 4; the second call
            // at 0x0808CA88 differs only in r3 = 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA48: bl CutsceneLookDir
            ctx.R14 = (0x0808CA48u + 4) | 1;
            CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA48u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CA4C: movs r0, #0xA
            ctx.N = SignedLT(ctx.R0 = 0xA, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CA4E: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA50: bl DungeonWaitFrames
            ctx.R14 = (0x0808CA50u + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA50u + 4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // 0x0808CA54: ldr r0, =0x081067BC
            ctx.R0 = 0x081067BCu; // pc-relative
            // Same pattern as the first dialogue: a ROM address constant in r0 and nothing else
            // set before the call.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA56: bl DisplayDungeonDialogue
            ctx.R14 = (0x0808CA56u + 4) | 1;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA56u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CA5A: movs r0, #0xA
            ctx.N = SignedLT(ctx.R0 = 0xA, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CA5C: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA5E: bl DungeonWaitFrames
            ctx.R14 = (0x0808CA5Eu + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA5Eu + 4)) return;
            // No register is loaded before sub_8086448 or sub_8086598, so both see r0–r3 as the
            // preceding DungeonWaitFrames call and then sub_8086448 left them.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // 0x0808CA62: bl sub_8086448
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (0x0808CA62u + 4) | 1;
            sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA62u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // 0x0808CA66: bl sub_8086598
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (0x0808CA66u + 4) | 1;
            sub_8086598(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA66u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CA6A: movs r0, #0x20
            ctx.N = SignedLT(ctx.R0 = 0x20, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CA6C: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA6E: bl DungeonWaitFrames
            ctx.R14 = (0x0808CA6Eu + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA6Eu + 4)) return;
            // r0 is reloaded from r5 before each entity call, because callees may change r0 while
            // r5 survives them.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x0808CA72: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.N = SignedLT(_res, 0); ctx.Z = (_res == 0); ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // SpriteShockEffect receives only the entity pointer in r0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA74: bl SpriteShockEffect
            ctx.R14 = (0x0808CA74u + 4) | 1;
            SpriteShockEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA74u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CA78: movs r0, #0x20
            ctx.N = SignedLT(ctx.R0 = 0x20, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CA7A: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA7C: bl DungeonWaitFrames
            ctx.R14 = (0x0808CA7Cu + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA7Cu + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // 0x0808CA80: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // 0x0808CA82: movs r1, #0x4
            ctx.N = SignedLT(ctx.R1 = 0x4, 0);
            ctx.Z = (ctx.R1 == 0);
            // 0x0808CA84: movs r2, #0x2
            ctx.N = SignedLT(ctx.R2 = 0x2, 0);
            ctx.Z = (ctx.R2 == 0);
            // 0x0808CA86: movs r3, #0x0
            ctx.N = SignedLT(ctx.R3 = 0x0, 0);
            ctx.Z = (ctx.R3 == 0);
            // Same arguments as the earlier CutsceneLookDir call except that r3 is 0 instead of 4.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA88: bl CutsceneLookDir
            ctx.R14 = (0x0808CA88u + 4) | 1;
            CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA88u + 4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // 0x0808CA8C: ldr r0, =0x081067E0
            ctx.R0 = 0x081067E0u; // pc-relative
            // The third of the four dialogue calls, with its ROM address constant in r0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA8E: bl DisplayDungeonDialogue
            ctx.R14 = (0x0808CA8Eu + 4) | 1;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA8Eu + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CA92: movs r0, #0xA
            ctx.N = SignedLT(ctx.R0 = 0xA, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CA94: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA96: bl DungeonWaitFrames
            ctx.R14 = (0x0808CA96u + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA96u + 4)) return;
            // 0x1C7 goes into r4, a register callees must preserve under the Thumb calling
            // convention, so it can be passed to PlaySoundEffect again at 0x0808CAC4 without a
            // second literal load.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // 0x0808CA9A: ldr r4, =0x1C7
            ctx.R4 = 0x000001C7u; // pc-relative
            // 0x0808CA9C: adds r0, r4, #0x0
            { uint _a = ctx.R4, _b = 0x0; uint _res = _a + _b; ctx.N = SignedLT(_res, 0); ctx.Z = (_res == 0); ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CA9E: bl PlaySoundEffect
            ctx.R14 = (0x0808CA9Eu + 4) | 1;
            PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA9Eu + 4)) return;
            // The upcoming adds sets only C and V, because movs r1 overwrites N and Z right after
            // it.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // 0x0808CAA2: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // 0x0808CAA4: movs r1, #0xa
            ctx.N = SignedLT(ctx.R1 = 0xA, 0);
            ctx.Z = (ctx.R1 == 0);
            // 0x0808CAA6: movs r2, #0x0
            ctx.N = SignedLT(ctx.R2 = 0x0, 0);
            ctx.Z = (ctx.R2 == 0);
            // sub_806CDD4 is called three times with the entity in r0: here with r1 = 10 and r2 =
            // 0, again at 0x0808CAD0 with the same values, and at 0x0808CAF0 with r1 = 0 and r2 =
            // 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAA8: bl sub_806CDD4
            ctx.R14 = (0x0808CAA8u + 4) | 1;
            sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAA8u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CAAC: movs r0, #0x14
            ctx.N = SignedLT(ctx.R0 = 0x14, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CAAE: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAB0: bl DungeonWaitFrames
            ctx.R14 = (0x0808CAB0u + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAB0u + 4)) return;
            // This adds sets all four flags, because movs r1 only replaces N and Z and leaves C
            // and V as the adds set them.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CAB4: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.N = SignedLT(_res, 0); ctx.Z = (_res == 0); ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // 0x0808CAB6: movs r1, #0x0
            ctx.N = SignedLT(ctx.R1 = 0x0, 0);
            ctx.Z = (ctx.R1 == 0);
            // sub_806CE68 gets the entity and r1 = 0 here, and it is called again the same way
            // after the loop.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAB8: bl sub_806CE68
            ctx.R14 = (0x0808CAB8u + 4) | 1;
            sub_806CE68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAB8u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CABC: movs r0, #0x4
            ctx.N = SignedLT(ctx.R0 = 0x4, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CABE: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAC0: bl DungeonWaitFrames
            ctx.R14 = (0x0808CAC0u + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAC0u + 4)) return;
            // r4 still holds 0x1C7 from the earlier literal load, so the second PlaySoundEffect
            // gets the same r0 as the first.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x0808CAC4: adds r0, r4, #0x0
            { uint _a = ctx.R4, _b = 0x0; uint _res = _a + _b; ctx.N = SignedLT(_res, 0); ctx.Z = (_res == 0); ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAC6: bl PlaySoundEffect
            ctx.R14 = (0x0808CAC6u + 4) | 1;
            PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAC6u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // 0x0808CACA: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // 0x0808CACC: movs r1, #0xa
            ctx.N = SignedLT(ctx.R1 = 0xA, 0);
            ctx.Z = (ctx.R1 == 0);
            // 0x0808CACE: movs r2, #0x0
            ctx.N = SignedLT(ctx.R2 = 0x0, 0);
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAD0: bl sub_806CDD4
            ctx.R14 = (0x0808CAD0u + 4) | 1;
            sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAD0u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CAD4: movs r0, #0x14
            ctx.N = SignedLT(ctx.R0 = 0x14, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CAD6: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAD8: bl DungeonWaitFrames
            ctx.R14 = (0x0808CAD8u + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAD8u + 4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // 0x0808CADC: ldr r0, =0x08106834
            ctx.R0 = 0x08106834u; // pc-relative
            // The last of the four dialogue calls.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CADE: bl DisplayDungeonDialogue
            ctx.R14 = (0x0808CADEu + 4) | 1;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CADEu + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CAE2: movs r0, #0xA
            ctx.N = SignedLT(ctx.R0 = 0xA, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CAE4: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAE6: bl DungeonWaitFrames
            ctx.R14 = (0x0808CAE6u + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAE6u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // 0x0808CAEA: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.N = SignedLT(_res, 0); ctx.Z = (_res == 0); ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // 0x0808CAEC: movs r1, #0x0
            ctx.N = SignedLT(ctx.R1 = 0x0, 0);
            ctx.Z = (ctx.R1 == 0);
            // 0x0808CAEE: movs r2, #0x0
            ctx.N = SignedLT(ctx.R2 = 0x0, 0);
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CAF0: bl sub_806CDD4
            ctx.R14 = (0x0808CAF0u + 4) | 1;
            // This sub_806CDD4 call differs from the two before it only in r1 = 0.
            sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAF0u + 4)) return;
            // r4 is reused as the loop counter; the 0x1C7 it held is not needed after the second
            // PlaySoundEffect.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // 0x0808CAF4: movs r4, #0x17
            ctx.N = SignedLT(ctx.R4 = 0x17, 0);
            ctx.Z = (ctx.R4 == 0);
            // Loop trace: r4 enters at 23 (0x17), each pass decrements it first and then tests it,
            // so the pass that starts with 0 leaves -1 (0xFFFFFFFF) and ends the loop; that gives
            // 24 passes in all.
            do
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Pending events are also handled once per pass, so the 24 passes cannot run past
                // Scheduler.NextEvent without servicing it.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // 0x0808CAF6: adds r0, r5, #0x0
                { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.N = SignedLT(_res, 0); ctx.Z = (_res == 0); ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
                // 0x0808CAF8: movs r1, #0x0
                ctx.N = SignedLT(ctx.R1 = 0x0, 0);
                ctx.Z = (ctx.R1 == 0);
                // 0x0808CAFA: movs r2, #0x80
                ctx.N = SignedLT(ctx.R2 = 0x80, 0);
                ctx.Z = (ctx.R2 == 0);
                // 0x0808CAFC: lsls r2, r2, #0x1
                { uint _r = ctx.R2 << 1; ctx.N = SignedLT(_r, 0); ctx.Z = (_r == 0); ctx.C = (ctx.R2 & 0x80000000) != 0; ctx.R2 = _r; }
                // r2 is 0x80 << 1 = 0x100 = 256, and the carry is clear because bit 31 of 0x80 is
                // 0; every pass calls IncreaseEntityPixelPos with the entity, r1 = 0 and r2 = 256.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0808CAFE: bl IncreaseEntityPixelPos
                ctx.R14 = (0x0808CAFEu + 4) | 1;
                IncreaseEntityPixelPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CAFEu + 4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 0x0808CB02: movs r0, #0x46
                ctx.N = SignedLT(ctx.R0 = 0x46, 0);
                ctx.Z = (ctx.R0 == 0);
                // DungeonRunFrameActions gets r0 = 0x46, the same value every DungeonWaitFrames
                // call receives in r1.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0808CB04: bl DungeonRunFrameActions
                ctx.R14 = (0x0808CB04u + 4) | 1;
                DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CB04u + 4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 0x0808CB08: subs r4, #0x1
                ctx.R4 = ctx.R4 - 0x1;
                // All four flags set by this subs are overwritten by the cmp that follows, so only
                // the cmp decides the branch.
                ctx.N = SignedLT(ctx.R4, 0);
                ctx.Z = (ctx.R4 == 0);
                ctx.C = !BorrowFromSub(ctx.R4, 0x1, ctx.R4 - 0x1);
                ctx.V = OverflowFromSub(ctx.R4, 0x1, ctx.R4 - 0x1);
                // 0x0808CB0A: cmp r4, #0x0
                ctx.N = SignedLT(ctx.R4, 0x0);
                // cmp against zero cannot overflow, so V is false and N == V holds exactly when r4
                // is non-negative as a signed value, which makes bge loop while r4 >= 0.
                ctx.Z = (ctx.R4 == 0x0);
                ctx.C = !BorrowFromSub(ctx.R4, 0x0, ctx.R4 - 0x0);
                ctx.V = OverflowFromSub(ctx.R4, 0x0, ctx.R4 - 0x0);
                // The fetch cost of the taken branch is charged only on passes that loop again.
                if (ctx.N == ctx.V) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // 0x0808CB0C: bge edge
            while (ctx.N == ctx.V);
            // On leaving the loop r4 is -1; nothing below reads it before the pop restores the
            // caller's r4.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CB0E: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // 0x0808CB10: movs r1, #0x0
            ctx.N = SignedLT(ctx.R1 = 0x0, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CB12: bl sub_806CE68
            ctx.R14 = (0x0808CB12u + 4) | 1;
            sub_806CE68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CB12u + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x0808CB16: movs r0, #0x20
            ctx.N = SignedLT(ctx.R0 = 0x20, 0);
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CB18: movs r1, #0x46
            ctx.N = SignedLT(ctx.R1 = 0x46, 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CB1A: bl DungeonWaitFrames
            ctx.R14 = (0x0808CB1Au + 4) | 1;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CB1Au + 4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x0808CB1E: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.N = SignedLT(_res, 0); ctx.Z = (_res == 0); ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CB20: bl sub_8042B0C
            ctx.R14 = (0x0808CB20u + 4) | 1;
            // sub_8042B0C receives only the entity pointer in r0.
            sub_8042B0C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CB20u + 4)) return;
            // The next block builds r1 = 0x87 << 2 = 0x21C = 540, with the carry clear because bit
            // 30 of 0x87 is 0; HandleFaint_Async then gets the entity in r0, 540 in r1 and 0 in
            // r2.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // 0x0808CB24: movs r1, #0x87
            ctx.N = SignedLT(ctx.R1 = 0x87, 0);
            ctx.Z = (ctx.R1 == 0);
            // 0x0808CB26: lsls r1, r1, #0x2
            { uint _r = ctx.R1 << 2; ctx.N = SignedLT(_r, 0); ctx.Z = (_r == 0); ctx.C = (ctx.R1 & 0x40000000) != 0; ctx.R1 = _r; }
            // 0x0808CB28: adds r0, r5, #0x0
            { uint _a = ctx.R5, _b = 0x0; uint _res = _a + _b; ctx.C = CarryFromAdd(_a, _b, _res); ctx.V = OverflowFromAdd(_a, _b, _res); ctx.R0 = _res; }
            // 0x0808CB2A: movs r2, #0x0
            ctx.N = SignedLT(ctx.R2 = 0x0, 0);
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0808CB2C: bl HandleFaint
            ctx.R14 = (0x0808CB2Cu + 4) | 1;
            HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CB2Cu + 4)) return;
            // The charge covers the literal load, the two word loads and the two byte stores in
            // the block below.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 3, 3, 4, 1);
            // 0x0808CB30: ldr r2, =0x0203B418
            ctx.R2 = 0x0203B418u; // pc-relative
            // 0x0808CB32: ldr r1, [r2]
            ctx.R1 = Loads.Word(ctx.R2, 0x71087108u);
            // 0x0808CB34: movs r0, #0x1
            ctx.N = SignedLT(ctx.R0 = 0x1, 0);
            // r1 now holds the word read from 0x0203B418 and serves as a base pointer; the next
            // store writes byte 1 at base + 4.
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CB36: strb r0, [r1, #0x4]
            Write8(ctx.R1 + 0x4, (byte)ctx.R0);
            // 0x0808CB38: ldr r1, [r2]
            ctx.R1 = Loads.Word(ctx.R2, 0x74487448u);
            // 0x0808CB3A: movs r0, #0x4
            ctx.N = SignedLT(ctx.R0 = 0x4, 0);
            // The base is read again from 0x0203B418 rather than reused from r1, and byte 4 is
            // stored at base + 0x11.
            ctx.Z = (ctx.R0 == 0);
            // 0x0808CB3C: strb r0, [r1, #0x11]
            Write8(ctx.R1 + 0x11, (byte)ctx.R0);
            // 0x0808CB3E: pop {r4, r5}
            { uint _a = ctx.R13; ctx.R4 = Read32(_a, 0x47004700u); ctx.R5 = Read32(_a + 4, 0x47004700u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2); ctx.R13 = ctx.R13 + 8; }
            // 0x0808CB40: pop {r0}
            { uint _a = ctx.R13; ctx.R0 = Read32(_a, 0x67786778u); ctx.R13 = ctx.R13 + 4; }
            // 0x0808CB42: bx r0
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // The pops restored r4 and r5 and moved the pushed lr into r0, leaving r13 at its
            // entry value (-12 at the push, then +8 and +4). A popped address that matches
            // saved_return, ignoring bit 0, is an ordinary return to the caller.
            if ((ctx.R0 & ~(uint)1) != saved_return)
            {
                // A mismatched target inside 0x0808CA1E–0x0808CB5B raises Recomp.JumpError with
                // the method name, the bx address and the target; any other mismatched target goes
                // to Recomp.IndirectJump with the full value, Thumb bit included.
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x0808CA1E && (ctx.R0 & 0xFFFFFFFE) <= 0x0808CB5B) throw Recomp.JumpError("MedichamRescueDialogue", 0x0808CB42, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            // On this path r0 is left holding the popped return address.
            return;
        }
    }
}
