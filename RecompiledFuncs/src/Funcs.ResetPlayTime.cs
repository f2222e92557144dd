/*
 * Zeroes a play-time record at R0, five bytes in total: the bytes at offsets 4, 3 and 2 and the
 * halfword at offset 0. It is a leaf that uses no stack and returns through R14.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void ResetPlayTime(RecompContext ctx)
        {
            // R1 is cleared by a flag-setting move, which leaves Z true and N false. At the bx,
            // R14 is compared with ra, so an unchanged return address exits natively.
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 3, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // mov r1, #0
            { uint __r = 0u; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R1 = __r; }
            // strb r1, [r0, #4]
            AGBModern.Memory.Write8(ctx.R0 + 4, (byte)ctx.R1);
            // strb r1, [r0, #3]
            AGBModern.Memory.Write8(ctx.R0 + 3, (byte)ctx.R1);
            // strb r1, [r0, #2]
            AGBModern.Memory.Write8(ctx.R0 + 2, (byte)ctx.R1);
            // strh r1, [r0, #0]
            AGBModern.Memory.Write16(ctx.R0 + 0, (ushort)ctx.R1);
            // bx r14
            { uint __t = ctx.R14; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0); if ((__t & ~1u) != ra) { if ((__t & ~1u) - 0x08094FAAu < 0xAu) throw Recomp.JumpError("ResetPlayTime", 0x8094FB2u, __t); Recomp.IndirectJump(ctx, __t); } }
        }
    }
}
