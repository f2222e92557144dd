/*
 * Runs two cutscene routines on an emulated ARM Thumb CPU whose registers R0–R14 and flags N, Z, C
 * and V live in RecompContext. Memory goes through AGBModern.Memory, and each instruction group
 * adds its cost to AGBModern.Scheduler.Cycles. RaikouPostStoryPreFightDialogue gets the cutscene
 * leader and an entity, then branches on HasRecruitedMon. One branch shows a single message
 * through sub_80866C4. The other sets a byte flag, shows three DisplayDungeonDialogue_Async texts
 * separated by RaikouScreenFlash calls, waits, calls SetupBossFightHP and moves the camera. Both
 * methods save R4, R5 and the return address on the emulated stack at entry and restore them
 * before jumping back.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Receives all arguments and results through ctx registers and returns its outcome by
            /// changing ctx and emulated memory.
            /// </summary>
            public static void RaikouPostStoryPreFightDialogue(RecompContext ctx)
            {
                // Keeps the caller's return address with the Thumb bit cleared, so the exit can
                // tell a plain return from a jump elsewhere.
                uint start_address = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
                // Lets pending timed events run once the cycle count reaches the next scheduled
                // event, before the function's own work starts.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Pushes R4, R5 and R14 as three words, lowest address first. R4 and R5 must
                // survive the calls below, and the saved R14 is the jump target at exit.
                uint push_base = ctx.R13 - 0xCu;
                AGBModern.Memory.Write32(push_base, ctx.R4);
                AGBModern.Memory.Write32(push_base + 0x4u, ctx.R5);
                AGBModern.Memory.Write32(push_base + 0x8u, ctx.R14);
                // Sequential stores cost less than separate ones, so the saving is taken back off
                // the cycle count.
                AGBModern.Scheduler.Cycles -= SequentialSaving(push_base, 3);
                ctx.R13 = push_base;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Each call site sets R14 to the return address with bit 0 set, which marks Thumb
                // state. If an unwind is in progress, TryResumeAt gets the same address with bit 0
                // cleared. When it declines, the method returns at once and leaves the rest
                // undone.
                ctx.R14 = 0x0808A14Bu;
                Funcs.CutsceneGetLeader(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A14Au)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                // Keeps the leader result in R5, because R0 is reused for the next call's
                // argument.
                ctx.R5 = ctx.R0;
                ctx.R0 = 0x13u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A153u;
                Funcs.GetEntityFromMonsterBehavior(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A152u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.V = false;
                // R4 holds the entity result for SetupBossFightHP later. R0 becomes 0x86 << 1 =
                // 0x10C, the argument to HasRecruitedMon.
                ctx.R4 = ctx.R0;
                ctx.R0 = 0x86u;
                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                ctx.R0 = ctx.R0 << 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A15Du;
                Funcs.HasRecruitedMon(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A15Cu)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result. Z is set exactly when
                // that byte is zero, for example 0x100 becomes 0 and takes the first branch.
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                // When the low byte is zero, the long sequence runs. Any nonzero byte takes the
                // single-message branch.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 3 + ROMFetch(6, 3, 2, 2, 1);
                    ctx.R0 = 0x0203B418u;
                    // Reads the 32-bit pointer stored at 0x0203B418. The byte at that pointer plus
                    // 0xE265 is then set to 4.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406853696u);
                    ctx.R1 = 0xE265u;
                    uint base_pointer = ctx.R0;
                    uint flag_address = base_pointer + ctx.R1;
                    // C and V are set as a Thumb ADD would set them, though nothing reads them
                    // before they are overwritten.
                    ctx.C = flag_address < base_pointer;
                    ctx.V = (int)((base_pointer ^ flag_address) & (ctx.R1 ^ flag_address)) < 0;
                    ctx.R0 = flag_address;
                    ctx.R1 = 0x4u;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                    // Calls sub_807EAA0 with R0 = 0 and R1 = 1.
                    ctx.R0 = 0x0u;
                    ctx.R1 = 0x1u;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A185u;
                    Funcs.sub_807EAA0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A184u)) return;
                    AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    // R0 carries the address of the text to display, and each
                    // DisplayDungeonDialogue_Async call gets a different one.
                    ctx.R0 = 0x081046CCu;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A18Bu;
                    Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A18Au)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A18Fu;
                    Funcs.RaikouScreenFlash(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A18Eu)) return;
                    AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x08104744u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A195u;
                    Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A194u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A199u;
                    Funcs.RaikouScreenFlash(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A198u)) return;
                    AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x0810476Cu;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A19Fu;
                    Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A19Eu)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // Calls DungeonWaitFrames_Async with R0 = 10 and R1 = 0x46.
                    ctx.R0 = 0xAu;
                    ctx.R1 = 0x46u;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A1A7u;
                    Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A1A6u)) return;
                    AGBModern.Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                    // Calls SetupBossFightHP with the entity from R4, R1 = 0x28A (650) and R2 =
                    // 0xB (11).
                    ctx.R1 = 0x28Au;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R4;
                    ctx.R2 = 0xBu;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A1B1u;
                    Funcs.SetupBossFightHP(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A1B0u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // Passes the leader pointer plus 0xC to ShiftCameraToPosition, with R1 = 0x10.
                    ctx.R0 = ctx.R5;
                    uint leader_pointer = ctx.R0;
                    uint position_address = leader_pointer + 0xCu;
                    ctx.C = position_address < leader_pointer;
                    ctx.V = (int)((leader_pointer ^ position_address) & (0xCu ^ position_address)) < 0;
                    ctx.R0 = position_address;
                    ctx.R1 = 0x10u;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A1BBu;
                    Funcs.ShiftCameraToPosition(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A1BAu)) return;
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    // Calls sub_80866C4 with the address 0x08104778 in R0.
                    ctx.R0 = 0x08104778u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A169u;
                    Funcs.sub_80866C4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A168u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                // Both branches rejoin here for the exit sequence.
                AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 and R5 from the two words pushed at entry. This only lines up because
                // the stack pointer is back at push_base.
                uint pop_base = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(pop_base, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(pop_base + 0x4u, 1191200512u);
                AGBModern.Scheduler.Cycles -= SequentialSaving(pop_base, 2);
                ctx.R13 = pop_base + 0x8u;
                // Pops the saved return address into R0, not R14, and jumps through it. Bit 0
                // selects the instruction set for the jump cost.
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 3021517848u);
                ctx.R13 = ctx.R13 + 0x4u;
                AGBModern.Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                // The usual case: the target equals the caller's return point, so control goes
                // back up the C# call stack normally.
                if ((ctx.R0 & ~1u) == start_address)
                {
                    return;
                }
                else
                {
                    // A target inside the 146 bytes from 0x0808A146 raises JumpError instead of
                    // jumping. Any other target goes through Recomp.IndirectJump.
                    if ((ctx.R0 & ~1u) - 134783302u < 146u) { throw Recomp.JumpError("RaikouPostStoryPreFightDialogue", 134783422u, ctx.R0); }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Called with no arguments. It uses R4 and R5 as loop state and saves them as
            /// RaikouPostStoryPreFightDialogue does.
            /// </summary>
            public static void RaikouScreenFlash(RecompContext ctx)
            {
                uint start_address = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                uint push_base = ctx.R13 - 0xCu;
                AGBModern.Memory.Write32(push_base, ctx.R4);
                AGBModern.Memory.Write32(push_base + 0x4u, ctx.R5);
                AGBModern.Memory.Write32(push_base + 0x8u, ctx.R14);
                AGBModern.Scheduler.Cycles -= SequentialSaving(push_base, 3);
                ctx.R13 = push_base;
                // Reserves one more stack word below the saved registers. Each
                // SetDungeonBGColorRGB call reads its fifth argument from there, and it is
                // released before the exit pops.
                ctx.R13 = ctx.R13 - 0x4u;
                // PlaySoundEffect gets 0xFB << 1 = 0x1F6 (502) in R0.
                ctx.R0 = 0xFBu;
                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                ctx.R0 = ctx.R0 << 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A1E5u;
                Funcs.PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A1E4u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Each fade starts at level 250 (0xFA). R5 = 1 is the value stored in the stack
                // argument slot on every pass.
                ctx.R4 = 0xFAu;
                ctx.R5 = 0x1u;

                // On each pass, R0, R1 and R2 all get the current level, R3 gets 1 and the stack
                // word gets 1. It then calls SetDungeonBGColorRGB, runs DungeonRunFrameActions
                // with 0x46 and lowers the level by 10.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // The stack slot is rewritten on every pass because the calls may overwrite
                    // it.
                    AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R2 = ctx.R4;
                    ctx.R3 = 0x1u;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A1F7u;
                    Funcs.SetDungeonBGColorRGB(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A1F6u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x46u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A1FDu;
                    Funcs.DungeonRunFrameActions(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A1FCu)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // The exit test is a signed 'level <= 149'. Passes use levels 250, 240 and so
                    // on down to 150, which is 11 passes; the loop leaves when the level reaches
                    // 140.
                    ctx.R4 = ctx.R4 - 0xAu;
                    uint level = ctx.R4;
                    uint difference = level - 0x95u;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.C = level >= 0x95u;
                    ctx.V = (int)((level ^ 0x95u) & (level ^ difference)) < 0;
                    // Z or N different from V is the signed less-or-equal condition from the
                    // comparison flags above.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        break;
                    }

                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Between fades, DungeonWaitFrames_Async runs with R0 = 10 and R1 = 0x46, the same
                // as the wait in the dialogue branch.
                ctx.R0 = 0xAu;
                ctx.R1 = 0x46u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A20Bu;
                Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A20Au)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // The second fade starts again at 250, so the color jumps back up before fading.
                ctx.R4 = 0xFAu;
                ctx.R5 = 0x1u;

                while (true)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R2 = ctx.R4;
                    ctx.R3 = 0x1u;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A21Du;
                    Funcs.SetDungeonBGColorRGB(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A21Cu)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x46u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A223u;
                    Funcs.DungeonRunFrameActions(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A222u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 0xAu;
                    uint level = ctx.R4;
                    // Here the exit is at signed 'level <= 199': passes use 250 down to 200, which
                    // is 6 passes, and the loop exits at 190.
                    uint difference = level - 0xC7u;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.C = level >= 0xC7u;
                    ctx.V = (int)((level ^ 0xC7u) & (level ^ difference)) < 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        break;
                    }

                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xAu;
                ctx.R1 = 0x46u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A231u;
                Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A230u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // The third fade starts again at 250 and runs the furthest down.
                ctx.R4 = 0xFAu;
                ctx.R5 = 0x1u;

                while (true)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R2 = ctx.R4;
                    ctx.R3 = 0x1u;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A243u;
                    Funcs.SetDungeonBGColorRGB(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A242u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x46u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A249u;
                    Funcs.DungeonRunFrameActions(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A248u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Only the sign of the new level is tested, with V forced false, so the loop
                    // stops once the level goes negative. Passes use 250 down to 0, which is 26
                    // passes; after the pass at 0 the level is 0xFFFFFFF6 and the loop ends.
                    ctx.R4 = ctx.R4 - 0xAu;
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }

                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xAu;
                ctx.R1 = 0x46u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A257u;
                Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A256u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A25Bu;
                // sub_8085EB0 runs after the last wait, with whatever R0 the wait left.
                Funcs.sub_8085EB0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A25Au)) return;
                AGBModern.Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Releases the argument slot first, so the following pops read the saved R4, R5
                // and return address.
                ctx.R13 = ctx.R13 + 0x4u;
                uint pop_base = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(pop_base, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(pop_base + 0x4u, 1191200512u);
                AGBModern.Scheduler.Cycles -= SequentialSaving(pop_base, 2);
                ctx.R13 = pop_base + 0x8u;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
                ctx.R13 = ctx.R13 + 0x4u;
                AGBModern.Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                // As in RaikouPostStoryPreFightDialogue, a matching return address ends the method
                // with a plain C# return.
                if ((ctx.R0 & ~1u) == start_address)
                {
                    return;
                }
                else
                {
                    // A target inside the 136 bytes from 0x0808A1DA raises JumpError. Any other
                    // target goes through Recomp.IndirectJump.
                    if ((ctx.R0 & ~1u) - 134783450u < 136u) { throw Recomp.JumpError("RaikouScreenFlash", 134783584u, ctx.R0); }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
