/*
 * Returns in R0 the address of mailbox slot R0, computed as the low byte of the index times 20
 * plus a base pointer read as a word from a fixed address. It keeps no stack frame and returns
 * straight through R14, with the flags set by the final add.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void GetMailboxSlotInfo(RecompContext ctx)
            {
                uint _return = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 >>= 24;
                    ctx.R2 = 33797264u;
                    // A 20-byte stride without a multiply: shift the index left 2, add the index,
                    // shift left 2 again. For index 3 this gives 12, then 15, then 60.
                    ctx.R1 = ctx.R0 << 2;
                    ctx.R1 = unchecked(ctx.R1 + ctx.R0);
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1198540656u);
                }
                {
                    uint RD = ctx.R0;
                    uint RN = RD;
                    uint RM = ctx.R1;
                    ctx.R0 = RD = unchecked(RN + RM);
                    ctx.C = RD < RN;
                    ctx.V = (((RN ^ RD) & (RM ^ RD)) >> 31) != 0;
                    ctx.N = ((int)(RD) < 0);
                    ctx.Z = ((RD) == 0);
                }
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != _return)
                {
                    // Targets from 0x08095FEA up to, but not including, 0x08096000 lie inside this
                    // function and raise a jump error; any other mismatch is dispatched
                    // indirectly.
                    if ((target & ~1u) - 0x08095FEA < 0x16)
                    {
                        throw Recomp.JumpError("GetMailboxSlotInfo", 0x08095FF8, target);
                    }

                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
