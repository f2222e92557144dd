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
        public static void sub_8086848(RecompContext ctx)
        {
            // Stores the low bytes of R0 and R1 as the countdowns in bytes 4 and 5. sub_8086854
            // decrements byte 5 when it is nonzero, then multiplies it by 4 to index the word
            // table at 0x8107314.
            var r14 = ctx.R14 & ~1u;
            /* 0x8086848 */ AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 2, 1);
            // Due scheduler events run before the countdowns are stored.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x8086848 */ // LDR R2, =0x0202F3D0 
            /* 0x8086848 */ ctx.R2 = (uint)0x0202F3D0;
            /* 0x808684A */ // STRB R0, [R2, #4]
            /* 0x808684A */ Memory.Write8(ctx.R2 + 4, (byte)ctx.R0);
            /* 0x808684C */ // STRB R1, [R2, #5]
            /* 0x808684C */ Memory.Write8(ctx.R2 + 5, (byte)ctx.R1);
            /* 0x808684E */ var _808684E = ctx.R14;
            /* 0x808684E */ AGBModern.Scheduler.Cycles += JumpCycles(_808684E, (_808684E & 1u) != 0);
            /* 0x808684E */ // BX r14
            if ((_808684E & ~1u) != r14)
            {
                // A return target inside the 10 bytes from 0x808684A raises an error. Any other
                // mismatch is dispatched indirectly.
                if ((_808684E & ~1u) - 0x808684Au < 10u)
                    throw JumpError("sub_8086848", 0x808684E, _808684E);
                else
                    IndirectJump(ctx, _808684E);
            }
        }
    }
}
