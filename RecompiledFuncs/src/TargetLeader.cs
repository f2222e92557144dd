/*
 * Returns 0 when the byte at offset 6 of the structure whose word sits at offset 112 of R0 is
 * nonzero; otherwise it returns the low byte of TacticsTargetLeader, called with the byte at
 * offset 148 of that structure. Guest registers and flags live in ctx, R14 is pushed and popped
 * around the body, and each step charges Scheduler.Cycles.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void TargetLeader(RecompContext ctx)
        {
            // Bit 0 is cleared so that the popped link value can be compared with this at the end,
            // to tell a plain return from a redirect.
            ulong _return = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint d2 = ctx.R13;
            Memory.Write32(d2 - 4U, ctx.R14);
            ctx.R13 = d2 - 4U;
            ctx.R1 = Word((uint)(ctx.R0 & 0xFFFFFFFFUL) + 112U, 671098880U);
            ctx.R0 = Memory.Read8((uint)(ctx.R1 & 0xFFFFFFFFUL) + 6U, 3506950407U);
            uint d3 = (uint)(ctx.R0 & 0xFFFFFFFFUL);
            uint d4 = 0U;
            uint d5 = d3 - d4;
            ctx.Z = d5 == 0U;
            ctx.C = d3 >= d4;
            ctx.V = (((d3 ^ d4) & (d3 ^ d5)) >> 31) != 0U;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0U;
                ctx.N = (ctx.R0 >> 31) != 0U;
                ctx.Z = ctx.R0 == 0U;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                ctx.R0 = (uint)(ctx.R1 & 0xFFFFFFFFUL);
                uint d6 = (uint)(ctx.R0 & 0xFFFFFFFFUL);
                uint d7 = 148U;
                uint d8 = (d6 + d7) & 0xFFFFFFFFU;
                ctx.N = (d8 >> 31) != 0U;
                ctx.Z = d8 == 0U;
                ctx.C = d8 < d6;
                ctx.V = (((d6 ^ d8) & (d7 ^ d8)) >> 31) != 0U;
                ctx.R0 = d8;
                ctx.R0 = Memory.Read8((uint)(ctx.R0 & 0xFFFFFFFFUL), 4281401136U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134687901U;
                Funcs.TacticsTargetLeader(ctx);
                // If the callee started an unwind and this frame cannot resume at the given point,
                // the method returns at once and skips the stack pop.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687900U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Keeps only the low byte, e.g. 0x1234 becomes 0x34; C ends false because the left
                // shift already cleared bit 23.
                ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFFUL) << 24);
                uint dc = (uint)(ctx.R0 & 0xFFFFFFFFUL) >> 24;
                ctx.N = (dc >> 31) != 0U;
                ctx.Z = dc == 0U;
                ctx.C = ((uint)(ctx.R0 & 0xFFFFFFFFUL) & 0x800000U) != 0U;
                ctx.R0 = dc;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint d9 = ctx.R13;
            uint da = d9;
            ctx.R1 = Memory.Read32(da, 3039868208U);
            ctx.R13 = d9 + 4U;
            uint db = (uint)(ctx.R1 & 0xFFFFFFFFUL);
            Scheduler.Cycles += CPUTiming.JumpCycles(db, (db & 1U) != 0U);
            if ((db & ~1U) != _return)
            {
                // Unsigned subtraction wraps targets below the constant to large values, so only
                // the 30-byte window starting at it throws; other targets go to IndirectJump.
                if ((db & ~1U) - 134687882U < 30U)
                {
                    throw Recomp.JumpError(nameof(TargetLeader), 134687910U, db);
                }
                Recomp.IndirectJump(ctx, db);
            }
        }
    }
}
