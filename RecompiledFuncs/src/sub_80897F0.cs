/*
 * Plays a scripted sequence for the cutscene leader, one awaited step after another. After saving
 * R4 and the return address, it gets the leader from CutsceneGetLeader, keeps it in callee-saved
 * R4, and calls sub_8086448 with it. It then waits through DungeonWaitFrames_Async, calls
 * sub_808563C with a constant, waits again and calls sub_808692C. Next it shows seven dialogue
 * entries through DisplayDungeonDialogue_Async and waits once more. Finally it passes leader + 12
 * and 16 to ShiftCameraToPosition before restoring R4 and returning through the popped address.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_80897F0(RecompContext ctx)
            {
                // Only the R14 value with its Thumb bit cleared is kept. The epilogue compares the
                // popped address with it.
                uint __return_address = ctx.R14 & 0xFFFFFFFE;
                Cycles += ROMFetch(0, 1, 2, 0, 0); if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                uint sub_80897F0_0 = ctx.R13;
                // Two-word frame: R4 at the new SP and R14 above it, read back in that order at
                // the end.
                uint sub_80897F0_1 = sub_80897F0_0 - 8;
                ctx.R13 = sub_80897F0_1;
                AGBModern.Memory.Write32(sub_80897F0_1, ctx.R4);
                AGBModern.Memory.Write32(sub_80897F0_1 + 4, ctx.R14);
                Cycles -= SequentialSaving(sub_80897F0_1, 2);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80897F7; Funcs.CutsceneGetLeader(ctx);
                // After each call, if the runtime is unwinding and TryResumeAt rejects the even
                // resume address, the method returns without running the remaining steps or the
                // epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80897F6)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint sub_80897F0_2 = ctx.R0;
                uint sub_80897F0_3 = (uint)(0ul);
                uint sub_80897F0_4 = sub_80897F0_2 + sub_80897F0_3;
                ctx.N = (int)(sub_80897F0_4) < 0;
                ctx.Z = sub_80897F0_4 == 0;
                ctx.C = sub_80897F0_4 < sub_80897F0_2;
                ctx.V = (int)((sub_80897F0_2 ^ sub_80897F0_4) & (sub_80897F0_3 ^ sub_80897F0_4)) < 0;
                // The leader returned in R0 is copied into R4 by an add of 0 and also stays in R0
                // as sub_8086448's argument. R4 carries it to the camera call at the end.
                ctx.R4 = sub_80897F0_4;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80897FD; Funcs.sub_8086448(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80897FC)) { return; }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // R0 = 10 and R1 = 70 are the two wait arguments. The later waits reuse 70 in R1
                // and pass 32, then 10, in R0.
                ctx.R0 = (uint)(10ul);
                uint sub_80897F0_5 = (uint)(70ul);
                ctx.N = (int)(sub_80897F0_5) < 0;
                ctx.Z = sub_80897F0_5 == 0;
                ctx.R1 = sub_80897F0_5;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089805; Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089804)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x80862BDul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808980B; Funcs.sub_808563C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808980A)) { return; }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)(32ul);
                uint sub_80897F0_6 = (uint)(70ul);
                ctx.N = (int)(sub_80897F0_6) < 0;
                ctx.Z = sub_80897F0_6 == 0;
                ctx.R1 = sub_80897F0_6;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089813; Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089812)) { return; }
                // No argument register is set here, so sub_808692C sees R0–R3 as the preceding
                // wait call left them.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089817; Funcs.sub_808692C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089816)) { return; }
                // Seven dialogue calls follow, each with its own constant in R0, in ascending
                // order. R0 is reloaded before every call, so nothing carries over between them.
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x8103BD8ul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808981D; Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808981C)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x8103C00ul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089823; Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089822)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x8103C3Cul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089829; Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089828)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x8103C74ul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808982F; Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808982E)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x8103CC4ul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089835; Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089834)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x8103D0Cul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808983B; Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808983A)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x8103D50ul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089841; Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089840)) { return; }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)(10ul);
                uint sub_80897F0_7 = (uint)(70ul);
                ctx.N = (int)(sub_80897F0_7) < 0;
                ctx.Z = sub_80897F0_7 == 0;
                ctx.R1 = sub_80897F0_7;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089849; Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089848)) { return; }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // R4 is advanced by 12 in place, and that value is also passed as R0, with R1 =
                // 16. R4 is overwritten by the restore right after, so the change does not reach
                // the caller.
                ctx.R4 = ctx.R4 + 12;
                uint sub_80897F0_8 = ctx.R4;
                uint sub_80897F0_9 = (uint)(0ul);
                uint sub_80897F0_10 = sub_80897F0_8 + sub_80897F0_9;
                ctx.C = sub_80897F0_10 < sub_80897F0_8;
                ctx.V = (int)((sub_80897F0_8 ^ sub_80897F0_10) & (sub_80897F0_9 ^ sub_80897F0_10)) < 0;
                ctx.R0 = sub_80897F0_10;
                uint sub_80897F0_11 = (uint)(16ul);
                ctx.N = (int)(sub_80897F0_11) < 0;
                ctx.Z = sub_80897F0_11 == 0;
                ctx.R1 = sub_80897F0_11;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089853; Funcs.ShiftCameraToPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089852)) { return; }
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint sub_80897F0_12 = ctx.R13;
                uint sub_80897F0_13 = sub_80897F0_12;
                // R4 gets its saved value back. The saved R14 is then popped into R0, so R0 holds
                // the return address rather than a result.
                ctx.R4 = AGBModern.Memory.Read32(sub_80897F0_13, 1191200512u);
                ctx.R13 = sub_80897F0_12 + 4;
                uint sub_80897F0_14 = ctx.R13;
                uint sub_80897F0_15 = sub_80897F0_14;
                ctx.R0 = AGBModern.Memory.Read32(sub_80897F0_15, 1656578749u);
                ctx.R13 = sub_80897F0_14 + 4;
                uint sub_80897F0_16 = ctx.R0;
                Cycles += JumpCycles(sub_80897F0_16, (sub_80897F0_16 & 1) != 0);
                // A match with the entry return address ends the method as an ordinary return.
                // Other targets inside 0x80897F2–0x8089877, which covers resume points such as
                // 0x80897FC and 0x8089852, raise JumpError. All remaining targets go to
                // IndirectJump, and the method returns.
                if ((sub_80897F0_16 & ~1u) != __return_address)
                {
                    if ((sub_80897F0_16 & ~1u) is >= 0x80897F2 and <= 0x8089877)
                    {
                        throw Recomp.JumpError(nameof(sub_80897F0), 0x8089856, sub_80897F0_16);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, sub_80897F0_16);
                        return;
                    }
                }
            }
        }
    }
}
