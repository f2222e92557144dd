/*
 * Returns in R0 a sign-extended halfword from a 36-byte record. Its position is 8 plus twice the
 * element index in R1, so it reads from a halfword array inside the record. The record index is
 * the halfword at R0+2, and the table base is read from 0x02038C68. R1 is zero on exit, and N and
 * Z are left false and true.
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
            public static void GetMoveTargetAndRange(RecompContext ctx)
            {
                uint R14z = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 1, 2, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The record index comes from R0+2 and is kept in R2; R3 receives the table base.
                ctx.R2 = Halfword(ctx.R0 + 2u, 0x68036803u);
                ctx.R0 = 0x02038C68u;
                ctx.R3 = Word(ctx.R0, 0x18801880u);
                // Index times 36 plus the base gives the record address.
                ctx.R0 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R3;
                // R1 is doubled because each array element is two bytes; R1=2 reads offset 8+4=12.
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + 8u;
                uint entry = ctx.R0;
                uint offset = ctx.R1;
                uint field = entry + offset;
                ctx.C = field < entry;
                ctx.V = (int)((entry ^ field) & (offset ^ field)) < 0;
                ctx.R0 = field;
                // N and Z are forced to false and true rather than computed from the sum.
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0u;
                // The signed load sign-extends the halfword, so 0x8000 becomes 0xFFFF8000.
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0u);
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) == R14z) return;
                // A return address inside the 30 bytes from 0x08092AE2 throws.
                if ((uint)((target & ~1u) - 0x08092AE2u) < 30u) throw Recomp.JumpError(nameof(GetMoveTargetAndRange), 0x08092AF8u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
