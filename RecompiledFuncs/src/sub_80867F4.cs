namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using Memory = AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        // r14 = return address
        // r15 = func address
        public static void sub_80867F4(RecompContext ctx)
        {
            // Clears bytes 0 to 5 of the block at 0x0202F3D0. Byte 0 is the on flag read by
            // sub_8086854, bytes 1 to 3 are written by sub_8086838, and bytes 4 and 5 are the
            // countdowns written by sub_8086848. This is a leaf routine: nothing is pushed and it
            // returns through R14.
            var r14 = ctx.R14 & ~1u;
            /* 0x80867F4 */ AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 2, 2, 5, 1);
            // Due scheduler events run before the block is cleared.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x80867F4 */ // LDR R1, =0x0202F3D0 
            /* 0x80867F4 */ ctx.R1 = (uint)0x0202F3D0;
            /* 0x80867F6 */ // MOVS R0, #0
            /* 0x80867F6 */ ctx.N = false; ctx.Z = true; ctx.R0 = (uint)(0 << 0);
            /* 0x80867F8 */ // STRB R0, [R1]
            /* 0x80867F8 */ Memory.Write8(ctx.R1, (byte)ctx.R0);
            /* 0x80867FA */ // STRB R0, [R1, #1]
            /* 0x80867FA */ Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
            /* 0x80867FC */ // STRB R0, [R1, #2]
            /* 0x80867FC */ Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
            /* 0x80867FE */ // STRB R0, [R1, #3]
            /* 0x80867FE */ Memory.Write8(ctx.R1 + 3, (byte)ctx.R0);
            /* 0x8086800 */ // STRB R0, [R1, #4]
            /* 0x8086800 */ Memory.Write8(ctx.R1 + 4, (byte)ctx.R0);
            /* 0x8086802 */ // STRB R0, [R1, #5]
            /* 0x8086802 */ Memory.Write8(ctx.R1 + 5, (byte)ctx.R0);
            /* 0x8086804 */ var _8086804 = ctx.R14;
            /* 0x8086804 */ AGBModern.Scheduler.Cycles += JumpCycles(_8086804, (_8086804 & 1u) != 0);
            /* 0x8086804 */ // BX r14
            if ((_8086804 & ~1u) != r14)
            {
                // A return target inside these 22 bytes from 0x80867F6 raises an error. Any other
                // mismatch is dispatched indirectly.
                if ((_8086804 & ~1u) - 0x80867F6u < 22u)
                    throw JumpError("sub_80867F4", 0x8086804, _8086804);
                else
                    IndirectJump(ctx, _8086804);
            }
        }
    }
}
