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
        public static void sub_808680C(RecompContext ctx)
        {
            // Sets the on flag (byte 0 of 0x0202F3D0). When byte 3 is nonzero, it also plays sound
            // effect 0x1F9. Bytes 1 to 5 keep their values, so the next update continues with the
            // settings already stored.
            var r14 = ctx.R14 & ~1u;
            /* 0x808680C */ AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 3, 2, 2, 0);
            // Due scheduler events run before the flag is set.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x808680C */ Memory.Write32(ctx.R13 - 4, (uint)(ctx.R14));
            /* 0x808680C */ ctx.R13 -= 4;
            /* 0x808680C */ // PUSH {lr}
            /* 0x808680C */ // LDR R0, =0x0202F3D0 
            /* 0x808680E */ ctx.R0 = (uint)0x0202F3D0;
            /* 0x8086810 */ // MOVS R1, #1
            /* 0x8086810 */ ctx.R1 = (uint)(1 << 0);
            /* 0x8086812 */ // STRB R1, [R0]
            /* 0x8086812 */ Memory.Write8(ctx.R0, (byte)ctx.R1);
            /* 0x8086814 */ // LDRB R0, [R0, #3]
            /* 0x8086814 */ ctx.R0 = Memory.Read8(ctx.R0 + 3, 3489845250u);
            /* 0x8086816 */ // CMP R0, #0
            /* 0x8086816 */ ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
            /* 0x8086818 */ // BEQ 0x8086822 
            /* 0x8086818 */ if (ctx.Z) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _8086826; } else { AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1); }
            /* 0x808681A */ // LDR R0, =0x000001F9 
            /* 0x808681A */ ctx.R0 = (uint)0x000001F9;
            /* 0x808681C */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x808681C */ // BL PlaySoundEffect (ret = 0x8086820)
            /* 0x808681C */ ctx.R14 = 0x8086821;
            /* 0x8086820 */ Funcs.PlaySoundEffect(ctx); if (IsUnwinding && !TryResumeAt(0x8086820)) return;
// Both paths meet here. The sound call overwrote R14, so the return address comes from the copy
// pushed on entry.
_8086826:;
            /* 0x8086820 */ AGBModern.Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            /* 0x8086820 */ // POP {r0}
            /* 0x8086820 */ { var _tmp = ctx.R13; 
            /* 0x8086820 */ ctx.R0 = Memory.Read32(_tmp, 4090557392u);
            /* 0x8086820 */ ctx.R13 = ctx.R13 + 4; }
            /* 0x8086822 */ var _8086822 = ctx.R0;
            /* 0x8086822 */ AGBModern.Scheduler.Cycles += JumpCycles(_8086822, (_8086822 & 1u) != 0);
            /* 0x8086822 */ // BX r0
            if ((_8086822 & ~1u) != r14)
            {
                // A return target inside the 30 bytes from 0x808680E raises an error. Any other
                // mismatch is dispatched indirectly.
                if ((_8086822 & ~1u) - 0x808680Eu < 30u)
                    throw JumpError("sub_808680C", 0x8086822, _8086822);
                else
                    IndirectJump(ctx, _8086822);
            }
        }
    }
}
