/*
 * Returns in R0 one byte from a 36-byte record. The record is chosen by the halfword at R0+2, and
 * the byte's position is 14 plus the caller's byte index in R1. The table base is read from
 * 0x02038C68, R2 and R3 are overwritten, and control leaves through R14.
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
            public static void GetMoveAccuracyOrAiChance(RecompContext ctx)
            {
                uint R14z = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 1, 2, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The record index comes from the halfword at R0+2.
                ctx.R2 = Halfword(ctx.R0 + 2u, 0x68036803u);
                ctx.R0 = 0x02038C68u;
                ctx.R3 = Word(ctx.R0, 0x18801880u);
                // Multiplies the index by 36 with shifts and adds: index 3 gives 27, then 108.
                ctx.R0 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R3;
                // 14 is where the byte array starts inside each record; R1 then selects an
                // element, so R1=1 reads offset 15.
                ctx.R0 = ctx.R0 + 14u;
                uint entry = ctx.R0;
                uint index = ctx.R1;
                uint field = entry + index;
                ctx.N = (int)field < 0;
                ctx.Z = field == 0u;
                ctx.C = field < entry;
                // Flags come from the final address addition and remain in ctx.
                ctx.V = (int)((entry ^ field) & (index ^ field)) < 0;
                ctx.R0 = field;
                ctx.R0 = Memory.Read8(ctx.R0, 0u);
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) == R14z) return;
                // Rejects a return into the 26 bytes starting at 0x08092BDA.
                if ((uint)((target & ~1u) - 0x08092BDAu) < 26u) throw Recomp.JumpError(nameof(GetMoveAccuracyOrAiChance), 0x08092BECu, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
