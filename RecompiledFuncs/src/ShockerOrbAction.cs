/*
 * Calls CowerStatusTarget with R0 and R1 as received and R2 set to 1, then reports 1 in R0. R14 is
 * pushed on the emulated stack before the call overwrites it and popped into R1 afterwards. A
 * match with the entry address returns normally, an address inside this method throws a jump
 * error, and any other address goes to an indirect jump.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs {
        public static partial class Original {
            public static void ShockerOrbAction(RecompContext ctx)
            {
                // Return address with bit 0 cleared, kept for the comparison at the end.
                uint r332 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint r333 = ctx.R13;
                uint r334 = r333 - 4;
                Memory.Write32(r334, ctx.R14);
                ctx.R13 = r333 - 4;
                uint r335 = 1;
                ctx.N = (int)(r335) < 0;
                ctx.Z = r335 == 0;
                ctx.R2 = r335;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C200 | 1;
                Funcs.CowerStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C200))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                uint r344 = 1;
                ctx.N = (int)(r344) < 0;
                ctx.Z = r344 == 0;
                ctx.R0 = r344;
                uint r345 = ctx.R13;
                uint r346 = r345;
                ctx.R1 = ((Memory.Read32(r346)));
                ctx.R13 = r345 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & 0xFFFFFFFE) == r332) { /*tail*/return; }
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x805C1FA && (ctx.R1 & 0xFFFFFFFE) <= 0x805C205) throw Recomp.JumpError("ShockerOrbAction", 0x805C204, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
