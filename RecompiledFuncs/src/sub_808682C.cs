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
        public static void sub_808682C(RecompContext ctx)
        {
            // Clears only the on flag. Bytes 1 to 5 keep their values, so sub_8086854 writes 0 to
            // its output word until the flag is set again.
            var r14 = ctx.R14 & ~1u;
            /* 0x808682C */ AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 2, 2, 0, 1);
            // Due scheduler events run before the flag is cleared.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x808682C */ // LDR R1, =0x0202F3D0 
            /* 0x808682C */ ctx.R1 = (uint)0x0202F3D0;
            /* 0x808682E */ // MOVS R0, #0
            /* 0x808682E */ ctx.N = false; ctx.Z = true; ctx.R0 = (uint)(0 << 0);
            /* 0x8086830 */ // STRB R0, [R1]
            /* 0x8086830 */ Memory.Write8(ctx.R1, (byte)ctx.R0);
            /* 0x8086832 */ var _8086832 = ctx.R14;
            /* 0x8086832 */ AGBModern.Scheduler.Cycles += JumpCycles(_8086832, (_8086832 & 1u) != 0);
            /* 0x8086832 */ // BX r14
            if ((_8086832 & ~1u) != r14)
            {
                // A return target inside the 10 bytes from 0x808682E raises an error. Any other
                // mismatch is dispatched indirectly.
                if ((_8086832 & ~1u) - 0x808682Eu < 10u)
                    throw JumpError("sub_808682C", 0x8086832, _8086832);
                else
                    IndirectJump(ctx, _8086832);
            }
        }
    }
}
