/*
 * Passes the caller's R1 to sub_809CD8C for one 496-byte table entry. R0 is a 16-bit index into
 * the table whose base is read from a fixed address. An entry whose signed halfword at offset 2 is
 * -1 skips the call. Otherwise sub_809CD8C gets entry+288 in R0 and the saved R1 in R1. Only the
 * link value is pushed, because the entry address is not needed after the call.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80A87AC(RecompContext ctx)
        {
            uint sourceReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spPush = ctx.R13;
            Memory.Write32(spPush - 4u, ctx.R14);
            ctx.R13 = spPush - 4u;
            // R1 is parked in R3 because R1 is reused for the index scaling.
            ctx.R3 = ctx.R1;
            ctx.R0 = (uint)ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 50338692u;
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = Loads.Word(ctx.R2, 537010178u);
            // The entry address lives in R2, a scratch register, since it is only used before the
            // call.
            ctx.R2 = ctx.R0 + ctx.R1;
            ctx.R0 = 2u;
            // The halfword at entry+2 is tested against 0xFFFFFFFF, so Z marks an entry holding
            // -1.
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint res = lhs - rhs;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = 144u;
                // 144<<1 = 288, so R0 becomes entry+288.
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R2 + ctx.R1;
                {
                    // Adding 0 copies R3 into R1 and sets N and Z from it as a flag-setting move
                    // would. C and V always end false.
                    uint lhs = ctx.R3;
                    uint rhs = 0u;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134907865u;
                Funcs.sub_809CD8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907864)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp0 = ctx.R13;
            // The saved link value is popped into R0, so R0 holds that address on return.
            ctx.R0 = Memory.Read32(sp0, 461642628u);
            ctx.R13 = sp0 + 4u;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1u) != 0u);
                // A mismatched target inside the 50-byte window starting at 134907822 throws
                // JumpError. Any other mismatched target goes through IndirectJump.
                if ((targetAddress & ~1u) != sourceReturnAddress)
                {
                    if ((targetAddress & ~1u) - 134907822u < 50u) throw Recomp.JumpError("sub_80A87AC", 134907866u, targetAddress);
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
