/*
 * Calls GetLeaderInfo, adds 0x44 to the pointer it returns in R0 and replaces R0 with the halfword
 * read there, so callers get a 16-bit value zero-extended into R0. R14 is saved on the guest stack
 * around the call and popped into R1 to choose between a plain C# return and an indirect jump.
 */
using LibRecomp;
using System.Numerics;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        public static void GetLeaderActionId(RecompContext ctx)
        {
            // Caller's return address with bit 0 cleared, used to recognise the normal return
            // after the pop.
            uint _reboFunctionAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F1B3;
            Funcs.GetLeaderInfo(ctx);
            // When unwinding cannot resume at this call site the method exits before the add and
            // load, so R0 still holds GetLeaderInfo's value.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F1B2))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                uint _addBase = ctx.R0;
                ctx.R0 = _addBase + 0x44;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < _addBase;
                ctx.V = (int)((_addBase ^ ctx.R0) & (0x44u ^ ctx.R0)) < 0;
            }
            // Example: if GetLeaderInfo returned 0x02001000, the halfword is read from 0x02001044.
            ctx.R0 = Loads.Halfword(ctx.R0 + 0, 0x47084708);
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0x00000000);
            ctx.R13 = ctx.R13 + 4;
            {
                uint _spPopVal = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_spPopVal, (_spPopVal & 1u) != 0u);
                if ((_spPopVal & ~1u) != _reboFunctionAddr)
                {
                    // A target inside 0x0805F1AE..0x0805F1B9 throws; anything below 0x0805F1AE
                    // wraps to a large unsigned value and is dispatched by IndirectJump instead.
                    if ((_spPopVal & ~1u) - 0x0805F1AE < 0xC)
                        throw Recomp.JumpError("GetLeaderActionId", 0x0805F1B8, _spPopVal);
                    Recomp.IndirectJump(ctx, _spPopVal);
                }
            }
        }
    }
}
