/*
 * Returns 0 or 1 in R0 from shared state: 1 if the byte at 0x02039990 is non-zero. Otherwise, when
 * the word at 0x02039978 (set by sub_8099A5C and sub_8099AFC) is non-zero, the result is 1 only if
 * the word at 0x02039980 is non-zero; if 0x02039978 is zero, it is 1 when either word at
 * 0x02039958 or 0x02039968 is non-zero. Only R14 is pushed, and the return address is later popped
 * into R1 so the result in R0 survives.
 */
using System;
using System.Runtime;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs 
{
    public static partial class Original
    {
        public static void sub_8099B94(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared, compared at exit.
            uint _saveR14 = ctx.R14 & 0xFFFFFFFE;
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            uint stackTop = ctx.R13;
            Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R0 = 0x02039990;
            // Comparing the byte with 0 leaves N untouched; only Z steers the branch.
            ctx.R0 = Read8(ctx.R0, 3489976324u);
            uint flagLhs = ctx.R0;
            uint flagRhs = 0;
            uint flagResult = flagLhs - flagRhs;
            ctx.Z = (flagResult == 0);
            ctx.C = (flagLhs >= flagRhs);
            ctx.V = (int)((flagLhs ^ flagRhs) & (flagLhs ^ flagResult)) < 0;
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A non-zero byte ends the checks at once with R0 = 1.
                ctx.R0 = 0x1;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (ctx.R0 == 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R1 = 0x02039978;
            ctx.R0 = Loads.Word(ctx.R1, 3490172935u);
            uint firstWord = ctx.R0;
            ctx.Z = (firstWord == 0);
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Word at 0x02039980. If it is zero the method returns with R0 already 0 from this
                // load; otherwise R0 becomes 1.
                ctx.R0 = Loads.Word(ctx.R1 + 8u, 3490697231u);
                uint secondWord = ctx.R0;
                uint zero = 0x0;
                uint secondResult = secondWord - zero;
                ctx.N = (int)(secondResult) < 0;
                ctx.Z = (secondResult == 0);
                ctx.C = (secondWord >= zero);
                ctx.V = (int)((secondWord ^ zero) & (secondWord ^ secondResult)) < 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x1;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (ctx.R0 == 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R1 starts as the answer 0 and becomes 1 when either of the next two words is
            // non-zero; the word at 0x02039968 is read only when the one at 0x02039958 is zero.
            ctx.R1 = 0x0;
            ctx.R0 = 0x02039958;
            ctx.R0 = Loads.Word(ctx.R0, 3506688259u);
            uint thirdWord = ctx.R0;
            ctx.Z = (thirdWord == 0);
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 0x02039968;
                ctx.R0 = Loads.Word(ctx.R0, 3489714176u);
                uint fourthWord = ctx.R0;
                ctx.Z = (fourthWord == 0);
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto SetResult;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = 0x1;
        // Adding 0 copies R1 into R0 and sets the flags; with both words zero, R0 ends as 0.
        SetResult:
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint resultLhs = ctx.R1;
            uint resultRhs = 0x0;
            uint result = resultLhs + resultRhs;
            ctx.N = (int)(result) < 0;
            ctx.Z = (result == 0);
            ctx.C = (result < resultLhs);
            ctx.V = (int)((resultLhs ^ result) & (resultRhs ^ result)) < 0;
            ctx.R0 = result;
        Return:
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSlot = ctx.R13;
            // The return address goes into R1, leaving the result in R0 intact.
            ctx.R1 = Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint returnAddress = ctx.R1;
            Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            if ((returnAddress & 0xFFFFFFFEu) != _saveR14)
            {
                // A mismatch inside the 78 bytes from 134847382 throws JumpError; other mismatches
                // go through IndirectJump, and a match simply returns.
                if ((returnAddress & 0xFFFFFFFEu) - 134847382u < 78u)
                    throw JumpError("sub_8099B94", 0x08099BD8, returnAddress);
                IndirectJump(ctx, returnAddress);
            }
        }
    }
}
