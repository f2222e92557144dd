/*
 * Runs a fixed chain of calls on the cutscene leader. After saving R4 and the return address, it
 * gets the leader from CutsceneGetLeader and passes it to sub_80854D4. It then calls sub_8085930
 * with 4, and sub_80855E4 and sub_808563C with one constant each. Finally it calls sub_8085860
 * with two values read from the leader's data. The epilogue restores R4 and returns through the
 * popped address.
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
            public static void sub_808974C(RecompContext ctx)
            {
                // Clearing the Thumb bit gives the address the epilogue compares against to tell a
                // plain return from an indirect jump.
                uint __return_address = ctx.R14 & 0xFFFFFFFE;
                Cycles += ROMFetch(0, 1, 2, 0, 0); if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                uint sub_808974C_0 = ctx.R13;
                // Two-word frame: R4 at SP and the return address at SP + 4, as a Thumb PUSH {R4,
                // LR} lays them out. The epilogue pops them in that order.
                uint sub_808974C_1 = sub_808974C_0 - 8;
                ctx.R13 = sub_808974C_1;
                AGBModern.Memory.Write32(sub_808974C_1, ctx.R4);
                AGBModern.Memory.Write32(sub_808974C_1 + 4, ctx.R14);
                Cycles -= SequentialSaving(sub_808974C_1, 2);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089753; Funcs.CutsceneGetLeader(ctx);
                // After every call, if the runtime is unwinding and TryResumeAt refuses the even
                // resume address, this method returns at once, skipping the remaining calls and
                // the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089752)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint sub_808974C_2 = ctx.R0;
                uint sub_808974C_3 = (uint)(0ul);
                // Adding 0 copies the leader into R4 while setting flags. R4 is callee-saved, so
                // it still holds the leader after the next four calls. R0 is left unchanged and
                // also serves as the argument to sub_80854D4.
                uint sub_808974C_4 = sub_808974C_2 + sub_808974C_3;
                ctx.N = (int)(sub_808974C_4) < 0;
                ctx.Z = sub_808974C_4 == 0;
                ctx.C = sub_808974C_4 < sub_808974C_2;
                ctx.V = (int)((sub_808974C_2 ^ sub_808974C_4) & (sub_808974C_3 ^ sub_808974C_4)) < 0;
                ctx.R4 = sub_808974C_4;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089759; Funcs.sub_80854D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089758)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint sub_808974C_5 = (uint)(4ul);
                ctx.N = (int)(sub_808974C_5) < 0;
                ctx.Z = sub_808974C_5 == 0;
                ctx.R0 = sub_808974C_5;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808975F; Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808975E)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x8086A3Dul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089765; Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089764)) { return; }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = (uint)(0x80898F9ul);
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808976B; Funcs.sub_808563C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808976A)) { return; }
                Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                uint sub_808974C_6 = (uint)(4ul);
                ctx.R1 = sub_808974C_6;
                // Signed halfwords at leader + 4 and leader + 6 become the two arguments, the
                // second lowered by 3. A halfword of 10 gives 7, and −2 gives −5 (0xFFFFFFFB),
                // because sign extension happens before the subtraction.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                uint sub_808974C_7 = (uint)(6ul);
                ctx.R2 = sub_808974C_7;
                ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4160550908u);
                uint sub_808974C_8 = ctx.R1;
                uint sub_808974C_9 = (uint)(3ul);
                uint sub_808974C_10 = sub_808974C_8 - sub_808974C_9;
                ctx.N = (int)(sub_808974C_10) < 0;
                ctx.Z = sub_808974C_10 == 0;
                ctx.C = sub_808974C_8 >= sub_808974C_9;
                ctx.V = (int)((sub_808974C_8 ^ sub_808974C_9) & (sub_808974C_8 ^ sub_808974C_10)) < 0;
                ctx.R1 = sub_808974C_10;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8089779; Funcs.sub_8085860(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089778)) { return; }
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint sub_808974C_11 = ctx.R13;
                uint sub_808974C_12 = sub_808974C_11;
                // R4 is restored first. The saved R14 is then popped into R0, so R0 no longer
                // holds any call result when the method ends.
                ctx.R4 = AGBModern.Memory.Read32(sub_808974C_12, 1191200512u);
                ctx.R13 = sub_808974C_11 + 4;
                uint sub_808974C_13 = ctx.R13;
                uint sub_808974C_14 = sub_808974C_13;
                ctx.R0 = AGBModern.Memory.Read32(sub_808974C_14, 0u);
                ctx.R13 = sub_808974C_13 + 4;
                uint sub_808974C_15 = ctx.R0;
                Cycles += JumpCycles(sub_808974C_15, (sub_808974C_15 & 1) != 0);
                // Targets inside 0x808974E–0x8089787, the span holding this method's resume points
                // such as 0x8089752, cannot be entered mid-method and raise JumpError. Other
                // targets that differ from the entry return address are handed to IndirectJump.
                if ((sub_808974C_15 & ~1u) != __return_address)
                {
                    if ((sub_808974C_15 & ~1u) is >= 0x808974E and <= 0x8089787)
                    {
                        throw Recomp.JumpError(nameof(sub_808974C), 0x808977C, sub_808974C_15);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, sub_808974C_15);
                        return;
                    }
                }
            }
        }
    }
}
