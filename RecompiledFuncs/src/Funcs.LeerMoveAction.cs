/*
 * Calls LowerDefensiveStat with R0 and R1 as received, R2 loaded from a fixed address, R3 = 1 and
 * two stack words set to 1, then returns 1 in R0. Only R14 is saved on the emulated stack.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void LeerMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 3, 4, 2, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint v840_235 = ctx.R13;
            Memory.Write32(v840_235 - 4u, ctx.R14);
            ctx.R13 = v840_235 - 4u;
            // Eight bytes below the saved R14 hold two argument words. Both are stored from R3, so
            // each is 1.
            ctx.R13 = ctx.R13 - 8u;
            ctx.R2 = 135293516u;
            ctx.R2 = Loads.Word(ctx.R2, 2466288384u);
            var v844_245 = 1u;
            ctx.N = (int)v844_245 < 0;
            ctx.Z = v844_245 == 0u;
            ctx.R3 = v844_245;
            Memory.Write32(ctx.R13, ctx.R3);
            Memory.Write32(ctx.R13 + 4u, ctx.R3);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587375u;
            Funcs.LowerDefensiveStat(ctx);
            // If the run is unwinding and TryResumeAt refuses the call's return point, the method
            // returns without popping the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587374u)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            var v846_251 = 1u;
            ctx.N = (int)v846_251 < 0;
            ctx.Z = v846_251 == 0u;
            ctx.R0 = v846_251;
            // The result is 1 regardless of what LowerDefensiveStat returned. The argument words
            // are dropped, and the saved R14 is popped into R1.
            ctx.R13 = ctx.R13 + 8u;
            uint v848_256 = ctx.R13;
            uint v850_258 = v848_256;
            ctx.R1 = Memory.Read32(v850_258, 0u);
            ctx.R13 = v848_256 + 4u;
            uint returnTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A match with the entry link value returns normally. A target in the 30 bytes from
            // 0x0805a3de throws JumpError, and any other target is dispatched through
            // IndirectJump.
            if ((returnTarget & 0xFFFFFFFEu) == returnAddress) return;
            if (((returnTarget & 0xFFFFFFFEu) - 0x0805a3deu) < 30u) throw Recomp.JumpError("LeerMoveAction", 0x0805a3f4u, returnTarget);
            Recomp.IndirectJump(ctx, returnTarget); return;
        }
    }
}
