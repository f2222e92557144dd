/*
 * Calls BoostOffensiveStat and then BoostSpeed on the same two incoming arguments, and returns 1
 * in R0. R4 and R5 hold those arguments across both calls. The first call also gets a ROM word in
 * R2 and 1 in R3, and the second gets 0 and 1. Events are checked only at entry.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void DragonDanceMoveAction(RecompContext ctx)
        {
            // This is the entry LR with the Thumb bit cleared. The popped return target is
            // compared with it at the end, so a normal return simply leaves the C# method.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint rsp = ctx.R13;
            Memory.Write32(rsp - 12, ctx.R4);
            Memory.Write32(rsp - 8, ctx.R5);
            Memory.Write32(rsp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp - 12, 3);
            ctx.R13 = rsp - 12;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R0 = 0x08106a4c;
            ctx.R2 = Loads.Word(ctx.R0, 0x23012301);
            ctx.R0 = ctx.R4 + 0x0;
            ctx.C = false;
            ctx.V = false;
            ctx.R3 = 0x1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR holds the resume address with bit 0 set. The unwind check below uses the same
            // address with bit 0 clear.
            ctx.R14 = 0x0805b897;
            BoostOffensiveStat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b896)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R5 + 0x0;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 0x0;
            ctx.R3 = 0x1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805b8a3;
            BoostSpeed(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b8a2)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = 0x1;
            ctx.N = false;
            ctx.Z = false;
            rsp = ctx.R13;
            ctx.R4 = Memory.Read32(rsp, 0x47084708);
            ctx.R5 = Memory.Read32(rsp + 0x4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp, 2);
            ctx.R13 = rsp + 0x8;
            rsp = ctx.R13;
            ctx.R1 = Memory.Read32(rsp, 0x00000000);
            ctx.R13 = rsp + 0x4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry LR is a plain return. Otherwise the unsigned subtraction
            // tests for 0x0805b886 to 0x0805b8af. For example, 0x0805b890 gives 0xa, which is
            // below 0x2a, so it throws. An address below the start wraps to a huge value and goes
            // to IndirectJump.
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 0x0805b886 < 0x2a)
                    throw Recomp.JumpError("DragonDanceMoveAction", 0x0805b8a8, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
