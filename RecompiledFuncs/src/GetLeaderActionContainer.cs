/*
 * Returns GetLeaderInfo's R0 result advanced by 0x44, working on the shared RecompContext
 * registers, guest memory and scheduler cycle count. The caller's R14 is pushed to the guest stack
 * before the call and popped into R1 afterwards, and that popped value decides where control goes
 * next.
 */
using LibRecomp;
using System.Numerics;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        public static void GetLeaderActionContainer(RecompContext ctx)
        {
            // Bit 0 is cleared so a popped return value can be compared with it; a match means
            // simply returning from this C# method resumes the caller.
            uint _reboFunctionAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F1A7;
            Funcs.GetLeaderInfo(ctx);
            // If the runtime is unwinding and cannot resume at this call site, return at once,
            // leaving R0 and the pushed word as they are.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F1A6))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                uint _addBase = ctx.R0;
                ctx.R0 = _addBase + 0x44;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < _addBase;
                // Signed overflow of the add: set only when the base is non-negative and the sum
                // crosses 0x80000000, e.g. 0x7FFFFFF0 + 0x44 = 0x80000034.
                ctx.V = (int)((_addBase ^ ctx.R0) & (0x44u ^ ctx.R0)) < 0;
            }
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0xB500B500);
            ctx.R13 = ctx.R13 + 4;
            {
                uint _spPopVal = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_spPopVal, (_spPopVal & 1u) != 0u);
                if ((_spPopVal & ~1u) != _reboFunctionAddr)
                {
                    // Unsigned subtraction folds both bounds into one test: targets
                    // 0x0805F1A2..0x0805F1AB throw, while one below 0x0805F1A2 wraps to a huge
                    // value and goes to IndirectJump.
                    if ((_spPopVal & ~1u) - 0x0805F1A2 < 0xA)
                        throw Recomp.JumpError("GetLeaderActionContainer", 0x0805F1AA, _spPopVal);
                    Recomp.IndirectJump(ctx, _spPopVal);
                }
            }
        }
    }
}
