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
        public static void sub_8086838(RecompContext ctx)
        {
            // Stores the low bytes of R0, R1 and R2 into bytes 1, 2 and 3 of 0x0202F3D0, dropping
            // higher bits (0x1F9 would store 0xF9). In sub_8086854, a nonzero byte 1 selects the
            // fixed 80/16 countdowns and zero selects random ones. A nonzero byte 3 makes
            // sub_808680C and sub_8086854 play their sound.
            var r14 = ctx.R14 & ~1u;
            /* 0x8086838 */ AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 3, 1);
            // Due scheduler events run before the settings are stored.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x8086838 */ // LDR R3, =0x0202F3D0 
            /* 0x8086838 */ ctx.R3 = (uint)0x0202F3D0;
            /* 0x808683A */ // STRB R0, [R3, #1]
            /* 0x808683A */ Memory.Write8(ctx.R3 + 1, (byte)ctx.R0);
            /* 0x808683C */ // STRB R1, [R3, #2]
            /* 0x808683C */ Memory.Write8(ctx.R3 + 2, (byte)ctx.R1);
            /* 0x808683E */ // STRB R2, [R3, #3]
            /* 0x808683E */ Memory.Write8(ctx.R3 + 3, (byte)ctx.R2);
            /* 0x8086840 */ var _8086840 = ctx.R14;
            /* 0x8086840 */ AGBModern.Scheduler.Cycles += JumpCycles(_8086840, (_8086840 & 1u) != 0);
            /* 0x8086840 */ // BX r14
            if ((_8086840 & ~1u) != r14)
            {
                // A return target inside the 14 bytes from 0x808683A raises an error. Any other
                // mismatch is dispatched indirectly.
                if ((_8086840 & ~1u) - 0x808683Au < 14u)
                    throw JumpError("sub_8086838", 0x8086840, _8086840);
                else
                    IndirectJump(ctx, _8086840);
            }
        }
    }
}
