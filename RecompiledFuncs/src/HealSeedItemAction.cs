/*
 * Calls sub_8079F20 with R0 and R1 passed through, R2 set to 1 and R3 set to the low byte of the
 * incoming R2. The link is saved on the stack around the call, then popped into R0 to return.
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
        public static void HealSeedItemAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // Shifting left then right by 24 keeps only the low byte, zero-extended: R2 = 0x1234
            // gives R3 = 0x34.
            ctx.R3 = ctx.R2 << 24;
            uint shifted = ctx.R3 >> 24;
            // Carry is bit 23 of the left-shifted value, which is always zero after a shift by 24,
            // so C ends clear.
            ctx.C = (ctx.R3 & 0x800000) != 0;
            ctx.R3 = shifted;
            // R2 becomes 1 and N and Z are updated from it, so both are false.
            uint local_r2_if_tripped = 1u;
            ctx.N = (int)local_r2_if_tripped < 0;
            ctx.Z = local_r2_if_tripped == 0;
            ctx.R2 = local_r2_if_tripped;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048371;
            Funcs.sub_8079F20(ctx);
            if (IsUnwinding && !TryResumeAt(0x08048370))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp_offset_0 = ctx.R13;
            uint pop_0 = sp_offset_0;
            ctx.R0 = Read32(pop_0, 0xB510B510u);
            ctx.R13 = sp_offset_0 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // The window is 14 bytes from 0x8048366; the error site 0x8048372 lies inside it
                // (difference 12).
                if ((target & ~1u) - 0x8048366 < 14u) throw JumpError("HealSeedItemAction", 0x8048372, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
