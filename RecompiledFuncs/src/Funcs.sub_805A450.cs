/*
 * Shows a message through TryDisplayDungeonLoggableMessage3_Async with R0, R1 and R3 as received
 * and R2 loaded from a fixed address, then returns 0 in R0 whatever the call produced. Only R14 is
 * saved, and it is popped into R1 as the return target.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_805A450(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint v1145_165 = ctx.R13;
            Memory.Write32(v1145_165 - 4u, ctx.R14);
            ctx.R13 = v1145_165 - 4u;
            ctx.R2 = 135251760u;
            ctx.R2 = Loads.Word(ctx.R2, 4283301709u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume address with bit 0 set, and TryResumeAt checks the same
            // address with bit 0 cleared.
            ctx.R14 = 134587483u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587482u)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var v1147_175 = 0u;
            ctx.N = (int)v1147_175 < 0;
            ctx.Z = v1147_175 == 0u;
            ctx.R0 = v1147_175;
            uint v1149_180 = ctx.R13;
            uint v1151_182 = v1149_180;
            ctx.R1 = Memory.Read32(v1151_182, 3341862704u);
            ctx.R13 = v1149_180 + 4u;
            uint returnTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A match with the entry link value returns normally. A target in the 18 bytes from
            // 0x0805a452 throws JumpError, and any other target goes to IndirectJump.
            if ((returnTarget & 0xFFFFFFFEu) == returnAddress) return;
            if (((returnTarget & 0xFFFFFFFEu) - 0x0805a452u) < 18u) throw Recomp.JumpError("sub_805A450", 0x0805a45eu, returnTarget);
            Recomp.IndirectJump(ctx, returnTarget); return;
        }
    }
}
