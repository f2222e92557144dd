/*
 * Emulates a Thumb routine that hides the friend areas map text window and arrows, starts the map
 * music fade-out, then runs sixty frames. Each frame lowers a fade value, reached through a
 * pointer, by two and then runs the per-frame actions. R4, R5 and the link register are saved on
 * the emulated stack around this work and restored at the end. Each step adds its cost to
 * Scheduler.Cycles and handles due events once the count reaches NextEvent. After each call,
 * IsUnwinding and TryResumeAt decide whether to carry on or leave early.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void FriendAreasMap_FadeOut_Async(RecompContext ctx)
            {
                // The entry link register with its Thumb bit cleared is kept so that the final
                // return can be compared against it.
                uint unresolved_indirect = ctx.R14 & 0xFFFFFFFEu;

                // PUSH {R4,R5,LR}
                Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                uint stackPointer = ctx.R13;
                // The three words sit below the old stack pointer, lowest register first, so the
                // later pops read R4, then R5, then the saved return address.
                uint pushBase = stackPointer - 12u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(pushBase, 3);
                ctx.R13 = stackPointer - 12u;

                // BL FriendAreasMap_HideTextWindowAndArrows
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The link value has bit 0 set to mark a Thumb return, while TryResumeAt receives
                // the same address with that bit cleared.
                ctx.R14 = 0x0800FC2Fu;
                Funcs.FriendAreasMap_HideTextWindowAndArrows(ctx);
                if (IsUnwinding && !TryResumeAt(0x0800FC2Eu)) { return; }

                // BL FadeOutFriendAreasMapBGM
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800FC33u;
                Funcs.FadeOutFriendAreasMapBGM(ctx);
                if (IsUnwinding && !TryResumeAt(0x0800FC32u)) { return; }

                Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R5 = 0x0203B0E4u;
                // R4 counts down from 59 to 0, so the loop body runs 60 times and lowers the fade
                // value by 120 in total.
                ctx.R4 = 59u;

                uint minuend, subtrahend, difference;
                while (true)
                {
                    Scheduler.Cycles += 3 + ROMFetch(1, 2, 4, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

                    // Lower the fade value by two
                    ctx.R1 = Loads.Word(ctx.R5, 0x18091809u);
                    ctx.R0 = 0x4DCCu;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R1, 0x60086008u);
                    minuend = ctx.R0;
                    subtrahend = 2u;
                    difference = minuend - subtrahend;
                    // Flags are set as for SUBS, and a value below 2 wraps around, for example 1
                    // becomes 0xFFFFFFFF.
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.C = minuend >= subtrahend;
                    ctx.V = (int)((minuend ^ subtrahend) & (minuend ^ difference)) < 0;
                    ctx.R0 = difference;
                    Memory.Write32(ctx.R1, ctx.R0);

                    // BL FriendAreasMap_RunFrameActions
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800FC47u;
                    Funcs.FriendAreasMap_RunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0800FC46u)) { return; }

                    // SUBS R4,R4,#0x1 / BGE
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1u;
                    minuend = ctx.R4;
                    subtrahend = 0u;
                    difference = minuend - subtrahend;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.C = minuend >= subtrahend;
                    ctx.V = (int)((minuend ^ subtrahend) & (minuend ^ difference)) < 0;
                    // BGE loops while N equals V, and after the pass with R4 at 0 the decrement
                    // gives 0xFFFFFFFF, which sets N and ends the loop.
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    // This adds the cost of the taken branch back to the loop start.
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                // POP {R4,R5}
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint popPointer = ctx.R13;
                ctx.R4 = Memory.Read32(popPointer, 0x47004700u);
                ctx.R5 = Memory.Read32(popPointer + 4u, 0x47004700u);
                Scheduler.Cycles -= SequentialSaving(popPointer, 2);
                ctx.R13 = popPointer + 8u;

                // POP {R0} / BX R0
                uint returnPointer = ctx.R13;
                ctx.R0 = Memory.Read32(returnPointer, 0u);
                ctx.R13 = returnPointer + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
                // A match with the entry link register means a plain return to the calling C#
                // method.
                if ((target & 0xFFFFFFFEu) != unresolved_indirect)
                {
                    // A target within the 50 bytes from 0x0800FC2A lies inside this routine, so it
                    // is raised as a JumpError rather than dispatched through IndirectJump.
                    if ((target & 0xFFFFFFFEu) - 0x0800FC2Au < 50u)
                    {
                        throw JumpError("FriendAreasMap_FadeOut_Async", 0x0800FC50u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
