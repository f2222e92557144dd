/*
 * Prepares six stack words under a pushed R4 and link, then calls sub_806F370_Async with R0–R2 as
 * received and R3 set to 1. The third stack word holds 0x210 and the others hold zero. After the
 * call, the 24-byte area is released and R4 and the link are popped, and the routine returns or
 * jumps through the link.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8048340(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(4, 3, 3, 4, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint sp_minus_8 = sp - 8;
            Write32(sp_minus_8, ctx.R4);
            Write32(sp_minus_8 + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp_minus_8, 2);
            ctx.R13 = sp - 8;
            // Reserves 24 bytes, six words, at the stack pointer, the slots where arguments beyond
            // R0–R3 are passed under the ARM calling convention.
            ctx.R13 -= 24;
            // R4 holds the zero that is stored into five of the six slots, which is why it was
            // pushed.
            ctx.R4 = 0;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R4);
            // 0x84 shifted left by 2 is 0x210 (528); only C is updated, from bit 30 of 0x84, so it
            // is clear.
            ctx.R3 = 0x84;
            uint shifted = ctx.R3 << 2;
            ctx.C = (ctx.R3 & 0x40000000) != 0;
            ctx.R3 = shifted;
            // Slot layout: [sp] 0, [sp+4] 0, [sp+8] 0x210, [sp+12] 0, [sp+16] 0, [sp+20] 0.
            Write32(ctx.R13 + 8, ctx.R3);
            Write32(ctx.R13 + 12, ctx.R4);
            Write32(ctx.R13 + 16, ctx.R4);
            Write32(ctx.R13 + 20, ctx.R4);
            // R3 is set to 1 last, after it has served as scratch for 0x210, and N and Z are
            // updated from it.
            uint local_r3 = 1u;
            ctx.N = (int)local_r3 < 0;
            ctx.Z = local_r3 == 0;
            ctx.R3 = local_r3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804835D;
            Funcs.sub_806F370_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x0804835C))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the six argument words so the next pops reach the saved R4 and then the link.
            ctx.R13 += 24;
            uint sp_offset_0 = ctx.R13;
            ctx.R4 = Read32(sp_offset_0, 0x47004700u);
            ctx.R13 = sp_offset_0 + 4;
            uint sp_offset_4 = ctx.R13;
            ctx.R0 = Read32(sp_offset_4, 0xB500B500u);
            ctx.R13 = sp_offset_4 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // The window is 34 bytes from 0x8048342; 0x804835C gives 26 and throws.
                if ((target & ~1u) - 0x8048342 < 34u) throw JumpError("sub_8048340", 0x8048362, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
