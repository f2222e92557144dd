/*
 * Saves only LR, calls ReflectStatusTarget with the incoming R0–R3 unchanged, and returns 1 in R0.
 * R1 is overwritten by the popped return address, so its value does not survive the call.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ReflectMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint rsp = ctx.R13;
            Memory.Write32(rsp - 4, ctx.R14);
            ctx.R13 = rsp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume address has bit 0 set, while the unwind check below uses it with bit 0
            // clear.
            ctx.R14 = 0x0805b803;
            ReflectStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b802)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 0x1;
            ctx.N = false;
            ctx.Z = false;
            rsp = ctx.R13;
            ctx.R1 = Memory.Read32(rsp, 0xb570b570);
            ctx.R13 = rsp + 0x4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // A popped target from 0x0805b7fe to 0x0805b807 lies inside this routine and
                // throws instead of jumping.
                if ((target & ~1u) - 0x0805b7fe < 0xa)
                    throw Recomp.JumpError("ReflectMoveAction", 0x0805b806, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
