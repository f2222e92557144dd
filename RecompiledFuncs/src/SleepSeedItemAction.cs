/*
 * Makes two chained calls. CalculateStatusTurns receives the incoming R1, a fixed ROM pointer and
 * 1, and its R0 result is passed as R2 to SleepStatusTarget, together with the incoming R0, the
 * incoming R1 and 1. R4 and R5 hold the incoming R1 and R0 across both calls, so they are pushed
 * at entry with the link and popped before the return through the saved link.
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
        public static void SleepSeedItemAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint sp_minus_12 = sp - 12;
            Write32(sp_minus_12, ctx.R4);
            Write32(sp_minus_12 + 4, ctx.R5);
            Write32(sp_minus_12 + 8, ctx.R14);
            // Cycles are reduced by SequentialSaving over the three words pushed.
            Cycles -= CPUTiming.SequentialSaving(sp_minus_12, 3);
            ctx.R13 = sp - 12;
            // R5 and R4 keep the incoming R0 and R1, because the first call may overwrite R0–R3.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // R1 is set to a fixed address in ROM, passed as an argument.
            ctx.R1 = 0x080F4E74u;
            uint local_r4 = ctx.R4;
            uint local_r0 = 0u;
            // Adding zero copies the incoming R1 into R0; C and V both come out clear, since the
            // sum equals the source.
            uint local_tmp_addr = local_r4 + local_r0;
            ctx.C = local_tmp_addr < local_r4;
            ctx.V = (int)((local_r4 ^ local_tmp_addr) & (local_r0 ^ local_tmp_addr)) < 0;
            ctx.R0 = local_tmp_addr;
            // R2 is set to 1; N and Z are updated from it, so both are false.
            uint local_r2 = 1u;
            ctx.N = (int)local_r2 < 0;
            ctx.Z = local_r2 == 0;
            ctx.R2 = local_r2;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080482E5;
            Funcs.CalculateStatusTurns(ctx);
            if (IsUnwinding && !TryResumeAt(0x080482E4))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The result of CalculateStatusTurns moves to R2 before R0 is refilled with the
            // incoming R0.
            ctx.R2 = ctx.R0;
            ctx.R0 = ctx.R5;
            // A second add of zero copies the incoming R1 back into R1, again leaving C and V
            // clear.
            uint source = ctx.R4;
            uint addend = 0u;
            uint sum = source + addend;
            ctx.C = sum < source;
            ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
            ctx.R1 = sum;
            // R3 is also set to 1 before the second call.
            uint local_r3 = 1u;
            ctx.N = (int)local_r3 < 0;
            ctx.Z = local_r3 == 0;
            ctx.R3 = local_r3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080482F1;
            Funcs.SleepStatusTarget(ctx);
            if (IsUnwinding && !TryResumeAt(0x080482F0))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 and R5 from the two lowest frame words; the link is the third word.
            uint pop_sp = ctx.R13;
            uint pop_0 = pop_sp;
            ctx.R4 = Read32(pop_0, 0x47004700u);
            ctx.R5 = Read32(pop_0 + 4, 0x47004700u);
            Cycles -= CPUTiming.SequentialSaving(pop_0, 2);
            ctx.R13 = pop_sp + 8;
            uint sp_offset_0 = ctx.R13;
            ctx.R0 = Read32(sp_offset_0, 0u);
            ctx.R13 = sp_offset_0 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // The window is 38 bytes from 0x80482D6 and includes both resume points, 0x80482E4
                // and 0x80482F0.
                if ((target & ~1u) - 0x80482D6 < 38u) throw JumpError("SleepSeedItemAction", 0x80482F4, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
