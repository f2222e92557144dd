/*
 * Dispatches on a stack word filled by sub_80144A4, using the same prologue and epilogue as the
 * two other routines. Only when that call returns zero is the word examined: 6 sets menu state 114
 * and 8 sets state 1 through SetFriendRescueMenuState. Any other value, or a nonzero result,
 * changes nothing.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80351E0(RecompContext ctx)
        {
            // The entry return address without its low bit; the epilogue compares the popped word
            // against it.
            uint r14_old = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint returnAddress = ctx.R13;
            Memory.Write32(returnAddress - 4, ctx.R14);
            ctx.R13 = returnAddress - 4;
            ctx.R13 -= 4;
            // R0 points at the reserved local word, which sub_80144A4 is expected to fill.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435307; {
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435306)) goto ret134435306; return; }
            }
        ret134435306:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435308 = ctx.R0;
            uint minuend134435308 = 0;
            uint result134435308 = value134435308 - minuend134435308;
            ctx.N = (int)result134435308 < 0;
            ctx.Z = result134435308 == 0;
            ctx.C = value134435308 >= minuend134435308;
            ctx.V = (int)((value134435308 ^ minuend134435308) & (value134435308 ^ result134435308)) < 0;
            if (ctx.Z) goto block_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_3;
        // Exit for the state-114 path and for unmatched values; it only adds a branch cost before
        // the epilogue.
        block_4:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_3;
        block_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Loads the local word written during the earlier call.
            ctx.R0 = Loads.Word(ctx.R13, 3489845250U);
            uint value134435318 = ctx.R0;
            uint minuend134435318 = 6;
            uint result134435318 = value134435318 - minuend134435318;
            ctx.Z = result134435318 == 0;
            ctx.C = value134435318 >= minuend134435318;
            ctx.V = (int)((value134435318 ^ minuend134435318) & (value134435318 ^ result134435318)) < 0;
            // 6 selects state 114 and 8 selects state 1; any other value falls to block_4.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_6; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435322 = ctx.R0;
            uint minuend134435322 = 8;
            uint result134435322 = value134435322 - minuend134435322;
            ctx.N = (int)result134435322 < 0;
            ctx.Z = result134435322 == 0;
            ctx.C = value134435322 >= minuend134435322;
            ctx.V = (int)((value134435322 ^ minuend134435322) & (value134435322 ^ result134435322)) < 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_8; }
            goto block_4;
        block_6:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 114;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435329; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435328)) goto ret134435328; return; }
            }
        ret134435328:
            goto block_4;
        block_8:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435337; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435336)) goto ret134435336; return; }
            }
        // Falling through from the state-1 call skips block_4's extra charge.
        ret134435336:
        block_3: // fallthrough
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the local word and pops the saved return address, leaving R13 as it was at
            // entry.
            ctx.R13 += 4;
            uint pop134435348SP = ctx.R13;
            uint address134435348 = pop134435348SP;
            ctx.R0 = Memory.Read32(address134435348, 0x00000000);
            ctx.R13 = pop134435348SP + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1U) != r14_old) {
                // The window covers 0x080351E2 up to, but not including, 0x0803520E. For example,
                // a target of 0x080351F0 gives a difference of 14 and throws, while a target
                // outside the window is tail-called.
                if (((jumpTarget & ~1U) - 0x080351E2 < 44)) { throw Recomp.JumpError("sub_80351E0", 0x0803520C, jumpTarget); } // Tail call the target function.
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
