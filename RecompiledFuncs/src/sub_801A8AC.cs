/*
 * Computes a value from the block whose address is stored at 0x0203b224: the signed halfword at
 * offset 0x72 times the one at 0x70, plus the signed halfword at 0x6c. The result is left in R0,
 * with NZCV set from the final add, and the method returns through R14 without calls or stack use.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_801A8AC(RecompContext ctx)
        {
            uint exit = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 1, 4, 2, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 0x0203b224;
            ctx.R2 = Loads.Word(ctx.R0, 0x30723072);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x72;
            ctx.R3 = 0;
            // Each signed halfword is sign-extended to 32 bits, so -2 becomes 0xFFFFFFFE; the
            // unchecked multiply keeps the low 32 bits, which is the correct signed product, e.g.
            // 3 * -2 = -6, then adding 5 gives -1.
            ctx.R1 = (uint)(Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x23002300));
            ctx.R0 = ctx.R0 - 0x2;
            ctx.R3 = 0;
            ctx.R0 = (uint)(Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x1c111c11));
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = unchecked(ctx.R1 * ctx.R0);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 0x6c;
            ctx.R2 = 0;
            ctx.R1 = (uint)(Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x47704770));
            uint sum = ctx.R0 + ctx.R1;
            ctx.N = (int)sum < 0;
            ctx.Z = (sum == 0);
            ctx.C = sum < ctx.R0;
            ctx.V = (((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) >> 31) != 0;
            ctx.R0 = sum;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            // Only if R14 no longer matches the value captured at entry is control redirected: a
            // target inside this method's own range throws JumpError, anything else goes to
            // IndirectJump.
            if ((ctx.R14 & ~(uint)1) != exit)
            {
                if ((ctx.R14 & ~(uint)1) >= 0x0801a8aeu && (ctx.R14 & ~(uint)1) <= 0x0801a8cfu)
                    throw Recomp.JumpError(nameof(sub_801A8AC), 0x0801a8ca, ctx.R14);
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
    }
}
