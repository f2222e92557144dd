/*
 * Passes R0–R3 unchanged to WishStatusTarget and returns 1 in R0, ignoring the callee's result.
 * Only R14 is pushed, and it is popped back into R1 as the return target.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void WishMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint v914_171 = ctx.R13;
            Memory.Write32(v914_171 - 4u, ctx.R14);
            ctx.R13 = v914_171 - 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587395u;
            Funcs.WishStatusTarget(ctx);
            // While unwinding, a refused resume point returns at once with the pushed word still
            // on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587394u)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var v916_177 = 1u;
            ctx.N = (int)v916_177 < 0;
            ctx.Z = v916_177 == 0u;
            ctx.R0 = v916_177;
            uint v918_182 = ctx.R13;
            uint v920_184 = v918_182;
            ctx.R1 = Memory.Read32(v920_184, 3052451312u);
            ctx.R13 = v918_182 + 4u;
            uint returnTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A target in the 10 bytes from 0x0805a3fe throws JumpError. Any target other than the
            // entry link value goes to IndirectJump.
            if ((returnTarget & 0xFFFFFFFEu) == returnAddress) return;
            if (((returnTarget & 0xFFFFFFFEu) - 0x0805a3feu) < 10u) throw Recomp.JumpError("WishMoveAction", 0x0805a406u, returnTarget);
            Recomp.IndirectJump(ctx, returnTarget); return;
        }
    }
}
