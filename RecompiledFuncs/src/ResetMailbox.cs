/*
 * Resets four mailbox slots by calling Funcs.ResetMailboxSlot with each index from 0 through 3 in
 * turn. R4 holds the index across the calls, so it is saved with the link register on entry and
 * restored before returning. The saved link value is popped into R0, so R0 carries no result back
 * to the caller.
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
            public static void ResetMailbox(RecompContext ctx)
            {
                uint _return = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Frame: R4 at SP-8, link at SP-4. The two pops below read them back in the
                    // same order.
                    uint addr = ctx.R13 - 8;
                    Memory.Write32((addr + 0), ctx.R4);
                    Memory.Write32((addr + 4), ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = ctx.R13 - 8;
                }
                ctx.R4 = 0u;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // The callee takes the index as a byte in R0, so R4 is masked to its low 8
                    // bits before each call. The flags follow the shift right by 24.
                    ctx.R0 = ctx.R4 << 24;
                    {
                        uint RM = ctx.R0 >> 24;
                        ctx.N = (int)(RM) < 0;
                        ctx.Z = RM == 0;
                        ctx.C = (ctx.R0 & 0x00800000) != 0;
                    }
                    ctx.R0 >>= 24;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 is set so that the return lands in Thumb code. 0x8096034 is also the
                    // point where unwinding is asked to resume.
                    ctx.R14 = 0x8096034 | 1;
                    Funcs.ResetMailboxSlot(ctx);
                    // When unwinding is reported and resuming here fails, the loop is abandoned,
                    // leaving R4 and the frame on the stack.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8096034))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    {
                        uint a = ctx.R4;
                        uint b = 3u;
                        uint RD = a - b;
                        {
                            ctx.C = a >= b;
                            ctx.V = (((a ^ b) & (a ^ RD)) >> 31) != 0;
                            ctx.N = (int)(RD) < 0;
                            ctx.Z = RD == 0;
                        }
                    }
                    // The loop exits once R4 > 3, as a signed compare. After index 2 runs, R4 is 3
                    // and 3 - 3 sets Z, so it loops again. After index 3 runs, R4 is 4 and 4 - 3 =
                    // 1 ends it.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } while (true);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint addr = ctx.R13;
                    ctx.R4 = Memory.Read32(addr + 0, 1191200512u);
                    ctx.R13 = ctx.R13 + 4;
                }
                {
                    uint addr = ctx.R13;
                    // R0 receives the saved return address, overwriting whatever ResetMailboxSlot
                    // left there.
                    ctx.R0 = Memory.Read32((addr + 0), 3037771024u);
                    ctx.R13 = ctx.R13 + 4;
                }
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != _return)
                {
                    // Only targets from 0x0809602A up to, but not including, 0x08096040 count as
                    // inside this function and raise the jump error.
                    if ((target & ~1u) - 0x0809602A < 0x16)
                    {
                        throw Recomp.JumpError("ResetMailbox", 0x0809603E, target);
                    }

                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
