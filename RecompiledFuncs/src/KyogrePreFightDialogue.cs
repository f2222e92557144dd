/*
 * Plays a dungeon cutscene whose branch depends on HasRecruitedMon. It saves R4, R5 and the link
 * register on the emulated stack, then fetches the cutscene leader into R4 and a behaviour-28
 * entity into R5. It stops the BGM and asks whether mon 410 has been recruited. If not, a long
 * dialogue sequence runs with waits, screen flashes and new music, and then boss HP is set and the
 * camera is moved. If so, a short scene runs and a flag byte is set. Every call goes through
 * CallAndResume, and a false result returns at once so an unwind can pass through.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void KyogrePreFightDialogue(LibRecomp.RecompContext ctx)
        {
            // Thumb bit cleared so it can be compared with the popped target at the end.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            // push {r4, r5, lr}
            uint stackPointer = ctx.R13 - 12u;
            Write32(stackPointer, ctx.R4);
            Write32(stackPointer + 4u, ctx.R5);
            Write32(stackPointer + 8u, ctx.R14);
            // The three stores hit consecutive words, so the cycles credited by SequentialSaving
            // are taken off.
            Cycles -= SequentialSaving(stackPointer, 3);
            ctx.R13 = stackPointer;

            if (!CallAndResume(Funcs.CutsceneGetLeader, 0x0808C1D3u)) return;

            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Adding zero copies the leader into R4 and sets flags like a Thumb move, and R4
            // survives the later calls.
            ctx.R4 = AddWithFlags(ctx.R0, 0u);
            ctx.R0 = MoveWithFlags(28u);
            if (!CallAndResume(Funcs.GetEntityFromMonsterBehavior, 0x0808C1DBu)) return;

            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = AddWithFlags(ctx.R0, 0u);
            if (!CallAndResume(Funcs.DungeonStopBGM, 0x0808C1E1u)) return;

            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 205u;
            // Emulates LSL #1 with flags: 205 becomes 410 in R0, and C takes old bit 31, here 0.
            uint shifted = ctx.R0 << 1;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0u;
            ctx.C = (ctx.R0 & 0x80000000u) != 0u;
            ctx.R0 = shifted;
            if (!CallAndResume(Funcs.HasRecruitedMon, 0x0808C1E9u)) return;

            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: 0x100 shifts to 0 and is treated as not
            // recruited.
            ctx.R0 = ctx.R0 << 24;
            CompareWithFlags(ctx.R0, 0u);

            if (ctx.Z)
            {
                // Not recruited yet: full pre-fight scene
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!ShowDialogue(0x08106074u, 0x0808C22Bu)) return;
                if (!WaitFrames(0x0808C233u)) return;
                if (!ShowDialogue(0x081060BCu, 0x0808C239u)) return;
                if (!WaitFrames(0x0808C241u)) return;

                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (!CallAndResume(Funcs.nullsub_99, 0x0808C245u)) return;
                if (!WaitFrames(0x0808C24Du)) return;
                if (!ShowDialogue(0x08106104u, 0x0808C253u)) return;
                if (!WaitFrames(0x0808C25Bu)) return;

                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 35u;
                ctx.R1 = MoveWithFlags(60u);
                if (!CallAndResume(Funcs.DungeonFadeInNewBGM, 0x0808C263u)) return;

                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (!CallAndResume(Funcs.sub_808C360, 0x0808C267u)) return;
                if (!ShowDialogue(0x08106140u, 0x0808C26Du)) return;

                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (!CallAndResume(Funcs.KyogreScreenFlash, 0x0808C271u)) return;
                if (!ShowDialogue(0x08106214u, 0x0808C277u)) return;

                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (!CallAndResume(Funcs.KyogreScreenFlash, 0x0808C27Bu)) return;
                if (!ShowDialogue(0x08106244u, 0x0808C281u)) return;

                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (!CallAndResume(Funcs.KyogreScreenFlash, 0x0808C285u)) return;
                if (!ShowDialogue(0x0810627Cu, 0x0808C28Bu)) return;
                if (!WaitFrames(0x0808C293u)) return;

                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = 150u;
                // 150 << 2 gives 600 in R1, with the R5 entity in R0 and 11 in R2.
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = AddWithFlags(ctx.R5, 0u);
                ctx.R2 = MoveWithFlags(11u);
                if (!CallAndResume(Funcs.SetupBossFightHP, 0x0808C29Fu)) return;

                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(35u);
                if (!CallAndResume(Funcs.DungeonStartNewBGM, 0x0808C2A5u)) return;

                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                // Passes the leader pointer plus 12 to ShiftCameraToPosition.
                ctx.R0 = AddWithFlags(ctx.R0, 12u);
                ctx.R1 = MoveWithFlags(16u);
                if (!CallAndResume(Funcs.ShiftCameraToPosition, 0x0808C2AFu)) return;
            }
            else
            {
                // Already recruited: short scene
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 35u;
                ctx.R1 = MoveWithFlags(60u);
                if (!CallAndResume(Funcs.DungeonFadeInNewBGM, 0x0808C1F7u)) return;

                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddWithFlags(ctx.R4, 0u);
                if (!CallAndResume(Funcs.CutsceneLookAroundEffect_Async, 0x0808C1FDu)) return;
                if (!WaitFrames(0x0808C205u)) return;
                if (!ShowDialogue(0x081062A8u, 0x0808C20Bu)) return;
                if (!WaitFrames(0x0808C213u)) return;

                Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
                ctx.R0 = 0x0203B418u;
                // Loads the pointer stored at 0x0203B418, and the next lines write byte 1 at
                // offset 2 of the structure it points to.
                ctx.R1 = Word(ctx.R0, 0x70887088u);
                ctx.R0 = MoveWithFlags(1u);
                Write8(ctx.R1 + 2u, (byte)ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }

            // pop {r4, r5}; pop {r0}; bx r0
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint sp = ctx.R13;
            ctx.R4 = Read32(sp, 0x47004700u);
            ctx.R5 = Read32(sp + 4u, 0x47004700u);
            // The two reads are consecutive words, so the sequential credit is applied.
            Cycles -= SequentialSaving(sp, 2);
            ctx.R13 = sp + 8u;
            uint popPointer = ctx.R13;
            // Takes the pushed link register into R0, the same as Thumb pop {r0} followed by bx
            // r0.
            ctx.R0 = Read32(popPointer, 0x60746074u);
            ctx.R13 = popPointer + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            // Control returns normally only when the popped target matches the entry link
            // register; any other target is dispatched from here.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // Unsigned subtraction wraps, so only targets from 0x0808C1CE to 0x0808C2CF are
                // below 0x102 and raise JumpError as jumps into this routine's own body.
                if ((target & 0xFFFFFFFEu) - 0x0808C1CEu < 0x102u)
                {
                    throw JumpError("KyogrePreFightDialogue", 0x0808C2B2u, target);
                }
                IndirectJump(ctx, target);
            }

            bool CallAndResume(Action<LibRecomp.RecompContext> callee, uint linkAddress)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = linkAddress;
                callee(ctx);
                // The result is false only while unwinding and when TryResumeAt refuses this link
                // address, and then every caller returns at once.
                return !IsUnwinding || TryResumeAt(linkAddress & 0xFFFFFFFEu);
            }

            bool WaitFrames(uint linkAddress)
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                // Each wait passes 10 in R0 and 70 in R1.
                ctx.R1 = MoveWithFlags(70u);
                return CallAndResume(Funcs.DungeonWaitFrames_Async, linkAddress);
            }

            bool ShowDialogue(uint text, uint linkAddress)
            {
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = text;
                // The dialogue address goes in R0; callers give each call its own link address for
                // resumption.
                return CallAndResume(Funcs.DisplayDungeonDialogue_Async, linkAddress);
            }

            uint MoveWithFlags(uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            uint AddWithFlags(uint left, uint right)
            {
                uint sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < left;
                // Signed overflow happens when both operands differ in sign from the sum; adding
                // zero, as done here, never sets V or C.
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                return sum;
            }

            void CompareWithFlags(uint left, uint right)
            {
                uint difference = left - right;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = left >= right;
                // Subtraction overflow needs operands of different sign and a result whose sign
                // differs from left.
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }
        }
    }
}
