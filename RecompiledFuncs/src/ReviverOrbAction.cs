/*
 * Calls TryDisplayDungeonLoggableMessage3_Async with the caller's R0 and R1 unchanged and R2 set
 * to a word read from a fixed address, then reports 0 in R0. The return address is kept on the
 * emulated stack across the call and popped into R1 for the final return or indirect jump.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs {
        public static partial class Original {
            public static void ReviverOrbAction(RecompContext ctx)
            {
                uint r305 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint r306 = ctx.R13;
                uint r307 = r306 - 4;
                Memory.Write32(r307, ctx.R14);
                ctx.R13 = r306 - 4;
                ctx.R2 = 0x80FD454;
                // Loads.Word reads the word stored at that address; the address itself is not what
                // gets passed in R2.
                ctx.R2 = ((Loads.Word(ctx.R2, 0xF883F883)));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C1EE | 1;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C1EE))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                uint r324 = 0;
                ctx.N = (int)(r324) < 0;
                ctx.Z = r324 == 0;
                ctx.R0 = r324;
                uint r325 = ctx.R13;
                uint r326 = r325;
                // Popping the saved address into R1 discards whatever the message call left in
                // that register.
                ctx.R1 = Memory.Read32(r326, 0xD454D454);
                ctx.R13 = r325 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & 0xFFFFFFFE) == r305) { /*tail*/return; }
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x805C1E6 && (ctx.R1 & 0xFFFFFFFE) <= 0x805C1F7) throw Recomp.JumpError("ReviverOrbAction", 0x805C1F2, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
