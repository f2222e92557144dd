/*
 * Resets the record whose address is in R0. The halfwords at +0 and +4, the bytes at +8 and
 * +0xa..+0xe and the words at +0x10 and +0x14 become 0, and the byte at +9 becomes 0xFF; bytes +2,
 * +3, +6, +7 and +0xf are not written. No stack is used, and on return R0 is as passed, R1 = 0xFF
 * and R2 = R3 = 0.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
#pragma warning disable CS1591

public static partial class Funcs {
    public static partial class Original {
        public static void ResetTile(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 9, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R2 = 0u;
            ctx.R3 = 0u;
            AGBModern.Memory.Write16(ctx.R0 + 0x0, (ushort)ctx.R3);
            AGBModern.Memory.Write16(ctx.R0 + 0x4, (ushort)ctx.R3);
            {
                uint s=0xFFu; ctx.N=(int)s<0; ctx.Z=s==0; ctx.R1=s;
            }
            AGBModern.Memory.Write8(ctx.R0 + 0x9, (byte)ctx.R1);
            AGBModern.Memory.Write8(ctx.R0 + 0x8, (byte)ctx.R2);
            AGBModern.Memory.Write8(ctx.R0 + 0xa, (byte)ctx.R2);
            AGBModern.Memory.Write8(ctx.R0 + 0xb, (byte)ctx.R2);
            AGBModern.Memory.Write8(ctx.R0 + 0xc, (byte)ctx.R2);
            AGBModern.Memory.Write8(ctx.R0 + 0xd, (byte)ctx.R2);
            AGBModern.Memory.Write8(ctx.R0 + 0xe, (byte)ctx.R2);
            AGBModern.Memory.Write32(ctx.R0 + 0x10, ctx.R3);
            AGBModern.Memory.Write32(ctx.R0 + 0x14, ctx.R3);
            uint __t0; Scheduler.Cycles += CPUTiming.JumpCycles(__t0 = ctx.R14, (__t0 & 1) != 0);
            if ((__t0 & ~1u) != savedLR) {
            // A return target other than the entry R14 throws if it lies in
            // 0x0804fd12..0x0804fd2d; otherwise it becomes an indirect jump.
            if ((__t0 & ~1u) - 0x0804fd12u < 0x1c) throw Recomp.JumpError("ResetTile", 0x0804fd2c, __t0); Recomp.IndirectJump(ctx, __t0); }
        }
    }
}
#pragma warning restore CS1591
