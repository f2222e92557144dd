/*
 * Fills six 16-bit fields at the address in R0, the first three with 0xFFFF and the last three
 * with 0, using no stack, leaving R0 unchanged and returning straight through R14.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8004E8C(LibRecomp.RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 3, 3, 4, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 65535;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R1 = 1;
            var tmp = ctx.R1;
            var init = 0u;
            // 0 - 1 wraps to 0xFFFFFFFF, whose low half written below is 0xFFFF; C ends false
            // because 0 < 1 unsigned, and V ends false.
            ctx.R1 = init - tmp;
            // neg     r1, r1
            ctx.C = init >= tmp;
            ctx.V = (int)((init ^ tmp) & (init ^ ctx.R1)) < 0;
            AGBModern.Memory.Write16(ctx.R0 + 2, (ushort)ctx.R1);
            AGBModern.Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            ctx.R1 = 0;
            // The flags left for the caller are N false and Z true from this move, with C and V
            // from the negate.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Memory.Write16(ctx.R0 + 6, (ushort)ctx.R1);
            AGBModern.Memory.Write16(ctx.R0 + 8, (ushort)ctx.R1);
            AGBModern.Memory.Write16(ctx.R0 + 10, (ushort)ctx.R1);
            // As a leaf it returns through R14 without popping; a mismatched target inside
            // [0x08004e8e, 0x08004ea8) raises JumpError.
            var ret = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret, (ret & 0x01) != 0);
            if ((ret & 0xFFFFFFFEu) != returnAddress)
            {
                if ((ret & 0xFFFFFFFEu) - 0x08004e8eu < 26)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8004E8C", 0x08004ea0u, ret);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ret);
            }
        }
    }
}
