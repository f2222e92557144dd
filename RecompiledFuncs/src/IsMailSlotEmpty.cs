/*
 * Reports whether mailbox slot R0 is empty: R0 becomes 1 when the slot's first byte is zero and 0
 * otherwise. The slot address is the base pointer read from a fixed word address plus 20 times the
 * low byte of the index, the same layout the other slot functions here use. Only the link register
 * is saved; it is popped into R1 at the end so that R0 keeps the result.
 */
using AGBModern;
using System;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void IsMailSlotEmpty(RecompContext ctx)
            {
                uint _return = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 3, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint addr = ctx.R13 - 4;
                    Memory.Write32((addr + 0), ctx.R14);
                    ctx.R13 = ctx.R13 - 4;
                }
                // The index is masked to its low byte, so 0x105, for example, is treated as slot
                // 5.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 >>= 24;
                ctx.R1 = 33797264u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 403249161u);
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = unchecked(ctx.R1 + ctx.R0);
                ctx.R1 = ctx.R1 << 2;
                ctx.R2 = unchecked(ctx.R2 + ctx.R1);
                // Only the first byte of the 20-byte slot decides emptiness; the other bytes are
                // never read.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R2, 3489910787u);
                {
                    // Compare with zero. Only Z drives the branch below, and an unsigned compare
                    // against 0 always sets C.
                    uint a = ctx.R0;
                    uint b = 0u;
                    uint RD = a - b;
                    {
                        ctx.C = a >= b;
                        ctx.V = (((a ^ b) & (a ^ RD)) >> 31) != 0;
                        ctx.Z = RD == 0;
                    }
                }
                // A zero first byte returns 1, and the flags are then set for a nonzero result;
                // any other byte takes the else branch and returns 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint addr = ctx.R13;
                    // The return address is popped into R1 rather than R0, so the 0 or 1 result
                    // survives the return.
                    ctx.R1 = Memory.Read32((addr + 0), 0u);
                    ctx.R13 = ctx.R13 + 4;
                }
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != _return)
                {
                    if ((target & ~1u) - 0x08096002 < 0x24)
                    {
                        throw Recomp.JumpError("IsMailSlotEmpty", 0x08096024, target);
                    }

                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
