/*
 * Counts how many of four mailbox slots, indices 0 through 3, have a nonzero first byte, and
 * returns that count in R0. It saves R4, R5 and the link register on the emulated stack. R4 holds
 * the slot index and R5 the running count. For each index it calls Funcs.IsMailSlotEmpty, which
 * returns 1 for a slot whose first byte is zero, so a 0 result is what adds to the count. It then
 * restores R4 and R5, pops the saved link value into R1 and returns through it.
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
            public static void CountFilledMailboxSlots(RecompContext ctx)
            {
                // The entry return address with the Thumb bit cleared; the final jump compares
                // against it to tell a plain return from a jump elsewhere.
                uint _return = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Stack frame: R4 at SP-12, R5 at SP-8, link at SP-4. The pops at the end read
                    // them back in that order, so the layout and the pops must stay in step.
                    uint addr = ctx.R13 - 12;
                    Memory.Write32((addr + 0), ctx.R4);
                    Memory.Write32((addr + 4), ctx.R5);
                    Memory.Write32((addr + 8), ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R13 = ctx.R13 - 12;
                }
                ctx.R5 = 0u;
                ctx.R4 = 0u;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // The index is cut to its low byte because the callee takes a byte argument in
                    // R0. The flags follow the shift right by 24, so C takes bit 23, the last bit
                    // shifted out.
                    ctx.R0 = ctx.R4 << 24;
                    {
                        uint RM = ctx.R0 >> 24;
                        ctx.N = (int)(RM) < 0;
                        ctx.Z = RM == 0;
                        ctx.C = (ctx.R0 & 0x00800000) != 0;
                    }
                    ctx.R0 >>= 24;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 is set so that a return through this address lands in Thumb code; the
                    // same address is where TryResumeAt is asked to resume.
                    ctx.R14 = 0x8095F9A | 1;
                    Funcs.IsMailSlotEmpty(ctx);
                    // If the callee left Recomp unwinding and resuming here is refused, this
                    // function exits at once, with its stack frame still in place.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8095F9A))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result matters: a zero byte means the slot is not
                    // empty, so it is counted.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    {
                        uint a = ctx.R4;
                        uint b = 3u;
                        uint RD = a - b;
                        {
                            ctx.N = (int)(RD) < 0;
                            ctx.Z = RD == 0;
                            ctx.V = (((a ^ b) & (a ^ RD)) >> 31) != 0;
                        }
                    }
                    // Signed greater-than on R4 - 3. With R4 = 3, 3 - 3 sets Z and the loop goes
                    // on; with R4 = 4, 4 - 3 = 1 has N equal to V and it stops. So indices 0 to 3
                    // are visited.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } while (true);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                {
                    // Moves the count into R0 as the return value, using an add of zero that also
                    // sets the flags; C and V always come out clear.
                    uint RD = ctx.R5;
                    uint RN = RD;
                    uint RM = 0u;
                    ctx.R0 = RD = unchecked(RN + RM);
                    ctx.C = RD < RN;
                    ctx.V = (((RN ^ RD) & (RM ^ RD)) >> 31) != 0;
                    ctx.N = ((int)(RD) < 0);
                    ctx.Z = ((RD) == 0);
                }
                {
                    uint addr = ctx.R13;
                    ctx.R4 = Memory.Read32(addr + 0, 1191724808u);
                    ctx.R5 = Memory.Read32(addr + 4, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = ctx.R13 + 8;
                }
                {
                    uint addr = ctx.R13;
                    ctx.R1 = Memory.Read32((addr + 0), 3039868208u);
                    ctx.R13 = ctx.R13 + 4;
                }
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target other than the entry return address is dispatched through
                // Recomp.IndirectJump, unless it lands inside this function's own code.
                if ((target & ~1u) != _return)
                {
                    // Range test in one unsigned compare: an address below the start wraps to a
                    // huge value. Only targets from 0x08095F8E up to, but not including,
                    // 0x08095FB0 raise the error.
                    if ((target & ~1u) - 0x08095F8E < 0x22)
                    {
                        throw Recomp.JumpError("CountFilledMailboxSlots", 0x08095FAE, target);
                    }

                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
