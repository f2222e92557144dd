/*
 * Returns in R0 the byte at offset 12 of a 36-byte record. The record index is the halfword at
 * R0+2, and the table base pointer is read from 0x02038C68. No stack frame is used, R1 and R2 are
 * overwritten, and control leaves through R14.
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
            public static void GetMoveBasePP(RecompContext ctx)
            {
                uint R14z = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Index read from the halfword at R0+2 of the structure R0 points to.
                ctx.R1 = Halfword(ctx.R0 + 2u, 0x68026802u);
                ctx.R0 = 0x02038C68u;
                ctx.R2 = Word(ctx.R0, 0x18401840u);
                // 9 times the index, then times 4, gives a 36-byte stride; index 4 gives 144.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                uint offset = ctx.R0;
                uint table = ctx.R2;
                uint entry = offset + table;
                ctx.N = (int)entry < 0;
                ctx.Z = entry == 0u;
                ctx.C = entry < offset;
                ctx.V = (int)((offset ^ entry) & (table ^ entry)) < 0;
                ctx.R0 = entry;
                // The result is zero-extended from a single byte.
                ctx.R0 = Memory.Read8(ctx.R0 + 12u, 0u);
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) == R14z) return;
                // Return addresses in the 22 bytes from 0x08092BF6 raise a jump error.
                if ((uint)((target & ~1u) - 0x08092BF6u) < 22u) throw Recomp.JumpError(nameof(GetMoveBasePP), 0x08092C04u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
