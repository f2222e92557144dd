/*
 * Calls sub_80855E4 once with a fixed code address, then runs a 120-pass loop. Each pass calls
 * sub_80855E4 with a second fixed address and then DungeonRunFrameActions with 70. It finishes
 * with one more sub_80855E4 call using a third address. R4 is pushed so it can serve as the loop
 * counter across the calls, and it is restored before the pushed R14 is popped into R0 and used as
 * the jump target.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// 0x08089294 - Thumb<br/>
        /// </summary>
        public static void sub_8089294(RecompContext ctx)
        {
            // Save return address for indirect jump resolution
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 2, 2, 1, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Both registers are written from one base, lowest register at the lowest address. The
            // cycle total is then reduced by what SequentialSaving returns for a two-word
            // transfer.
            uint stackBase = ctx.R13 - 8;
            Write32(stackBase, ctx.R4);
            Write32(stackBase + 4, ctx.R14);
            Cycles -= SequentialSaving(stackBase, 2);
            ctx.R13 = stackBase;
            ctx.R0 = 0x080891B1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808929D;
            var __local_call_target = Funcs.sub_80855E4;
            __local_call_target(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808929C)) return;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // The counter starts at 119 and is decremented after each pass's work. The passes
            // therefore run with R4 = 119 down to 0, which is 120 in total.
            ctx.R4 = 119;
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            while (true)
            {
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                // Events are checked at the top of every pass, so scheduled work still runs during
                // the long loop.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 0x08089225;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080892A5;
                var __local_call_target_1 = Funcs.sub_80855E4;
                __local_call_target_1(ctx);
                if (IsUnwinding && !TryResumeAt(0x080892A4)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 70;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080892AB;
                var __local_call_target_2 = Funcs.DungeonRunFrameActions;
                __local_call_target_2(ctx);
                if (IsUnwinding && !TryResumeAt(0x080892AA)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 -= 1;
                uint v1 = ctx.R4;
                uint v2 = 0;
                uint v3 = v1 - v2;
                ctx.N = (int)v3 < 0;
                ctx.Z = v3 == 0;
                ctx.C = v1 >= v2;
                ctx.V = (int)((v1 ^ v2) & (v1 ^ v3)) < 0;
                // N != V is the signed less-than result of comparing R4 with 0. The loop exits
                // only after the pass that takes R4 from 0 to -1, and any non-negative count keeps
                // it looping.
                if (ctx.N != ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x080891D1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892B7;
            var __local_call_target_3 = Funcs.sub_80855E4;
            __local_call_target_3(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892B6)) return;
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Read32(ctx.R13, 1191200512u);
            ctx.R13 = ctx.R13 + 4;
            // The saved R14 comes back in R0 rather than being used directly as the return
            // address, so the return goes through the indirect-jump checks below.
            ctx.R0 = Read32(ctx.R13, 2444333489u);
            ctx.R13 = ctx.R13 + 4;
            // Indirect jump through R0;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) == returnAddress) return; // Function return
            if ((target & ~1u) >= 0x08089296 && (target & ~1u) < 0x080892C8)
            {
                // Jump within function;
                throw JumpError("sub_8089294", 0x080892BA, target);
            }
            // Dynamic dispatch to other function (tail call);
            IndirectJump(ctx, target);
            return;
        }
    }
}
