/*
 * Fills the structure at R0 with 5 in byte 0, the low halfword of R1 at +2 and 0 at +4. Bytes 1
 * and 5 are left untouched, unlike InitPokemonMoveOrNullObject. It uses no stack and returns
 * through R14.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs 
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void InitZeroedPPPokemonMove(RecompContext ctx)
            {
                uint R14z = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = 5u;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                // N=false and Z=true are set to match R2 being loaded with zero.
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0u;
                // Only the low 16 bits of R1 are stored; R1 itself is unchanged.
                Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                Memory.Write8(ctx.R0 + 4u, (byte)ctx.R2);
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) == R14z) return;
                // A return address within the 10 bytes from 0x08092AD6 throws.
                if ((uint)((target & ~1u) - 0x08092AD6u) < 10u) throw Recomp.JumpError(nameof(InitZeroedPPPokemonMove), 0x08092ADEu, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
