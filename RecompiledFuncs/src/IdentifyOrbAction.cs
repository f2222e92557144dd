/*
 * Calls IdentityItemHolders with R0–R3 exactly as the caller passed them, then reports 1 in R0.
 * The return address in R14 is pushed on the emulated stack before the call, because the call
 * overwrites R14. Afterwards it is popped into R1, which decides whether control returns to the C#
 * caller or continues as an indirect jump.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs {
        public static partial class Original {
            public static void IdentifyOrbAction(RecompContext ctx)
            {
                // Return address with bit 0 cleared; the end of the method compares the popped
                // address against it to recognise a normal return.
                uint r250 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint r251 = ctx.R13;
                uint r252 = r251 - 4;
                Memory.Write32(r252, ctx.R14);
                ctx.R13 = r251 - 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C1B6 | 1;
                Funcs.IdentityItemHolders(ctx);
                // If the call is unwinding and cannot resume at this address, the method exits at
                // once and skips its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C1B6))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                uint r264 = 1;
                ctx.N = (int)(r264) < 0;
                ctx.Z = r264 == 0;
                ctx.R0 = r264;
                uint r265 = ctx.R13;
                uint r266 = r265;
                ctx.R1 = Memory.Read32(r266, 0xB530B530);
                ctx.R13 = r265 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & 0xFFFFFFFE) == r250) { /*tail*/return; }
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x805C1B2 && (ctx.R1 & 0xFFFFFFFE) <= 0x805C1BB) throw Recomp.JumpError("IdentifyOrbAction", 0x805C1BA, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
