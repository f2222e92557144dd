/*
 * Returns 1 in R0 when GetItemCategory reports category 0 or 1 for the low byte of the argument,
 * and 0 otherwise. The item id is kept in R4, which is pushed with the link register on entry, so
 * it can be passed to a second GetItemCategory call after the first result has been shifted. Each
 * call sets R14 to its return point and leaves this method early if Recomp is unwinding and cannot
 * resume there.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void IsThrownItem(RecompContext ctx)
        {
            uint ENTRY_RA = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint RSP = ctx.R13;
            uint SP = RSP - 8;
            Write32(SP + 0x0000, ctx.R4);
            Write32(SP + 0x0004, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 2);
            ctx.R13 = RSP - 8;
            // Masks the argument to its low byte; 0x1A5 becomes 0xA5, both in R4 and in R0 for the
            // first call.
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R0 >> 24;
            uint item = ctx.R4;
            uint addend = 0;
            uint argument = item + addend;
            ctx.N = (int)argument < 0;
            ctx.Z = argument == 0;
            ctx.C = argument < item;
            ctx.V = (int)((item ^ argument) & (addend ^ argument)) < 0;
            ctx.R0 = argument;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08090A6D;
            GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090A6C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting the result left by 24 makes it zero exactly when the category's low byte is
            // 0, so category 0 returns 1 without the second call.
            ctx.R0 = ctx.R0 << 24;
            uint category = ctx.R0;
            uint zero = 0;
            uint categoryDiff = category - zero;
            ctx.Z = categoryDiff == 0;
            ctx.C = category >= zero;
            ctx.V = (int)((category ^ zero) & (category ^ categoryDiff)) < 0;
            // Starts true so that the zero-category path and the category-1 path both fall through
            // to the block that writes 1; only the other-category branch clears it.
            bool thrown = true;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint secondItem = ctx.R4;
                uint secondAddend = 0;
                uint secondArgument = secondItem + secondAddend;
                ctx.N = (int)secondArgument < 0;
                ctx.Z = secondArgument == 0;
                ctx.C = secondArgument < secondItem;
                ctx.V = (int)((secondItem ^ secondArgument) & (secondAddend ^ secondArgument)) < 0;
                ctx.R0 = secondArgument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08090A79;
                GetItemCategory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090A78)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // This time the result is masked to its low byte and compared with 1.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                uint secondCategory = ctx.R0;
                uint one = 1;
                uint secondDiff = secondCategory - one;
                ctx.Z = secondDiff == 0;
                ctx.C = secondCategory >= one;
                ctx.V = (int)((secondCategory ^ one) & (secondCategory ^ secondDiff)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Any category other than 0 or 1, for example 2, ends here with 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint notThrown = 0;
                    ctx.N = (int)notThrown < 0;
                    ctx.Z = notThrown == 0;
                    ctx.R0 = notThrown;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    thrown = false;
                }
            }

            if (thrown)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint isThrown = 1;
                ctx.N = (int)isThrown < 0;
                ctx.Z = isThrown == 0;
                ctx.R0 = isThrown;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            RSP = ctx.R13;
            SP = RSP;
            ctx.R4 = Read32(SP, 1191724808u);
            ctx.R13 = RSP + 4;
            SP = ctx.R13;
            // The saved link value is popped into R1 as the return target; R4 gets back the value
            // it had on entry.
            ctx.R1 = Read32(SP, 3052451312u);
            ctx.R13 = SP + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1U) != ENTRY_RA)
            {
                if ((target & ~1U) - 0x08090A62 < 0x2A)
                    throw Recomp.JumpError("IsThrownItem", 0x08090A8A, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
