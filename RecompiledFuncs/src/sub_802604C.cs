/*
 * Returns in R0 the byte at offset 8 of the block whose pointer is stored at 0x0203B2B8, the byte
 * that CreatePartyListMenu clears to 0. It pushes nothing and leaves through R14 directly. A
 * differing target from 0x0802604E up to but not including 0x08026058 raises a JumpError.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_802604C(LibRecomp.RecompContext ctx)
        {
            var __return_address = ctx.R14;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, unchecked(1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = unchecked(0x0203B2B8);
            ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
            ctx.R0 = Memory.Read8(unchecked(ctx.R0 + 8), 0xB2B8B2B8);
            var tmp0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp0, (tmp0 & 1) != 0);
            if ((tmp0 & ~1u) != (__return_address & ~1u))
            {
                if (unchecked((tmp0 & ~1u) - 0x0802604E) < 10)
                {
                    throw Recomp.JumpError("sub_802604C", 0x08026052, tmp0);
                }
                Recomp.IndirectJump(ctx, tmp0);
            }
        }
    }
}
