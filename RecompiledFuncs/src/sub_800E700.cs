/*
 * Sign-extends the low 16 bits of R0 and passes the result to sub_800E900, handing back whatever
 * that call leaves in R0. R14 is kept on the stack across the call and popped into R1 for the
 * return jump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_800E700(RecompContext ctx)
        {
            uint tgt = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            // Shifting left 16 and then arithmetically right 16 sign-extends the low half:
            // 0x0001FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF (-1).
            ctx.R0 = ctx.R0 << 16;
            {
                int temp = (int)ctx.R0;
                temp >>= 16;
                uint result = (uint)(temp);
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0;
                // C takes bit 15 of the shifted value, which is zero after the left shift, so C
                // ends up clear.
                ctx.C = (ctx.R0 & 0x8000) != 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E70Bu;
            Funcs.sub_800E900(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E70Au)) return;
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                ctx.R1 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            {
                uint dest = ctx.R1;
                Scheduler.Cycles += JumpCycles(dest, (dest & 1u) != 0);
                if ((dest & ~1u) != tgt)
                {
                    // A destination inside 0x800E702 to 0x800E70D raises JumpError; any other
                    // mismatch goes through IndirectJump.
                    if ((dest & ~1u) - 0x800E702u < 0xCu) throw JumpError("sub_800E700", 0x800E70Cu, dest);
                    IndirectJump(ctx, dest);
                }
            }
        }
    }
}
