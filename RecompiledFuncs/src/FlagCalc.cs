/*
 * Calls _FlagCalc for its caller, passing R0–R2 through and leaving its R0 result as is. It pushes
 * the caller's R14, sets R14 to a fixed value for the call, then pops the saved word into R1 and
 * returns through it.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void FlagCalc(RecompContext ctx) {
            uint t4 = ctx.R14 & 4294967294U; Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            { uint t0 = (uint)ctx.R13; uint t2 = (uint)(t0 - 4U); Memory.Write32(t2 + 0, ctx.R14); ctx.R13 = t0 - 4U; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134226535U; Funcs._FlagCalc(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226534U)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t3 = (uint)ctx.R13; uint t5 = (uint)t3; ctx.R1 = Memory.Read32(t5 + 0, (uint)0); ctx.R13 = t3 + 4;
            uint t6 = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(t6, (t6 & 1) != 0);
            // A popped target equal to the entry R14 (bit 0 cleared) ends the call. A target
            // inside the 8-byte window throws JumpError, and any other target goes through
            // IndirectJump.
            if ((t6 & 4294967294U) != t4) { if ((t6 & 4294967294U) - 134226530U < 8) { throw Recomp.JumpError("FlagCalc", 134226536U, unchecked(t6)); } Recomp.IndirectJump(ctx, t6); }
        }
    }
}
