/*
 * Two routines run Thumb code against a RecompContext, each first charging cycles to Scheduler and
 * servicing events that are due. sub_8014490 stores zero to the words at 0x203A804 and 0x203AFDC.
 * sub_80144A4 pushes LR and, when R0 is nonzero, stores a Word result through it. It then leaves
 * another Word result in R0 and pops the saved LR into R1. Both end by comparing the return
 * address with the LR they entered with, returning plainly on a match and otherwise dispatching
 * through Recomp.IndirectJump.
 */
#pragma warning disable CS0165, CS8981

namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using AGBModern;
using M = AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        // priority=8964 size=38
        public static void sub_8014490(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1U; // start_return
            Scheduler.Cycles += 2U + CPUTiming.ROMFetch(2, 3, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 33744708U; // 0x203A804
            ctx.R1 = 0U; // 0
            // movs sets only N and Z here, so N ends false and Z true, while C and V keep their
            // prior values.
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0U; // movs r1, #0
            M.Write32(ctx.R0, ctx.R1); // str r1, [r0]
            ctx.R0 = 33745948U; // 0x203AFDC
            M.Write32(ctx.R0, ctx.R1); // str r1, [r0]
            uint r14_call = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14_call, (r14_call & 1U) != 0U);
            if ((r14_call & ~1U) != r14) {
                // Subtracting the base and comparing unsigned is a single range check: addresses
                // below 134300818 wrap to huge values, so only 134300818 through 134300835 throw
                // JumpError.
                if ((r14_call & ~1U) - 134300818U < 18U) throw Recomp.JumpError("sub_8014490", 134300826U, r14_call);
                Recomp.IndirectJump(ctx, r14_call);
            }
        }

        // priority=8027 size=42
        public static void sub_80144A4(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1U; // start_return
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13; // push {lr}
            M.Write32(_sp - 4U,ctx.R14);
            ctx.R13 = _sp - 4U;
            ctx.R1 = ctx.R0; // mov r1, r0
            uint _ssub = ctx.R1 - 0U; // cmp r1, #0
            ctx.N = (int)_ssub < 0;
            ctx.Z = _ssub == 0U;
            // Comparing with zero can neither borrow nor overflow, so C always ends true and V
            // false.
            ctx.C = ctx.R1 >= 0U;
            ctx.V = (int)((ctx.R1 ^ 0U) & (ctx.R1 ^ _ssub)) < 0;
            // A zero R0 skips the store through it and costs only the shorter fetch.
            if (ctx.Z)
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Scheduler.Cycles += 2U + CPUTiming.ROMFetch(1, 1, 0, 2, 1);
            ctx.R0 = 33745948U; // 0x203AFDC
            ctx.R0 = Word(ctx.R0,1208174595U);
            M.Write32(ctx.R1,ctx.R0); // str r0, [r1]
            }
            Scheduler.Cycles += 3U + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            ctx.R0 = 33744708U; // 0x203A804
            ctx.R0 = Word(ctx.R0,1191724808U);
            uint _sp3_8014490 = ctx.R13;
            uint addr_80144bc = _sp3_8014490;
            ctx.R1 = M.Read32(addr_80144bc, 0U);
            ctx.R13 = _sp3_8014490 + 4U;
            // The return target is the popped stack word, not ctx.R14.
            uint r14_call = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14_call, (r14_call & 1U) != 0U);
            if ((r14_call & ~1U) != r14) {
                if ((r14_call & ~1U) - 134300838U < 30U) throw Recomp.JumpError("sub_80144A4", 134300856U, r14_call);
                Recomp.IndirectJump(ctx, r14_call);
            }
        }
    }
}
