/*
 * Returns in R0 the sign-extended halfword at offset 4 of a 36-byte record. The record is chosen
 * by the halfword at R0+2 from the table whose base is read from 0x02038C68. R1 is left holding 4,
 * and N and Z are left cleared. Control leaves through R14 without touching the stack.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs 
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void GetMoveBasePower(RecompContext ctx)
            {
                uint R14z = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Record index from the halfword at R0+2.
                ctx.R1 = Halfword(ctx.R0 + 2u, 0x68026802u);
                ctx.R0 = 0x02038C68u;
                ctx.R2 = Word(ctx.R0, 0x18401840u);
                // Index times 36 via shifts: index 1 gives 9, then 36.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                uint offset = ctx.R0;
                uint table = ctx.R2;
                uint entry = offset + table;
                ctx.C = entry < offset;
                ctx.V = (int)((offset ^ entry) & (table ^ entry)) < 0;
                ctx.R0 = entry;
                // N and Z are set false here, not computed from the sum as the sibling getters do;
                // C and V still reflect the addition.
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 4u;
                // Signed read: a stored 0xFFFF comes back as 0xFFFFFFFF in R0.
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x8C688C68u);
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) == R14z) return;
                // A return address inside the 22 bytes from 0x08092BC2 throws.
                if ((uint)((target & ~1u) - 0x08092BC2u) < 22u) throw Recomp.JumpError(nameof(GetMoveBasePower), 0x08092BD2u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
