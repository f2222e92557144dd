/*
 * Copies a 20-byte record from the address in R0 into the first empty mailbox slot among indices 0
 * to 3. It returns 0 in R0 when it copied, and 1 when all four slots had a nonzero first byte. It
 * walks the slots with R3 as the index and R2 as the byte offset, stepping the offset by 20, and
 * rereads the base pointer from the fixed word address on every pass. The copy moves three words
 * and then two words, advancing the source in R0 and the destination in R1. R4 and R5 are saved on
 * entry and restored before it returns through the link value popped into R1.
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
            public static void sub_8095FB0(RecompContext ctx)
            {
                uint _return = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint addr = ctx.R13 - 12;
                    Memory.Write32((addr + 0), ctx.R4);
                    Memory.Write32((addr + 4), ctx.R5);
                    Memory.Write32((addr + 8), ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R13 = ctx.R13 - 12;
                }
                // R4 keeps the source pointer because R0 is reused for loads inside the loop; R5
                // holds the fixed address of the base pointer.
                ctx.R4 = ctx.R0;
                ctx.R3 = 0u;
                ctx.R5 = 33797264u;
                ctx.R2 = 0u;
                // Set only on the copy path, so after the loop the code can tell a copy from
                // running out of slots; only the latter sets R0 to 1.
                bool copied = false;
                do
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 2013820936u);
                    // R1 is the candidate slot address, base plus R2; the third pass, for example,
                    // uses offset 40. R1 also becomes the copy destination.
                    ctx.R1 = unchecked(ctx.R0 + ctx.R2);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3507081481u);
                    ctx.Z = ctx.R0 == 0;
                    // A nonzero first byte means the slot is taken, so the search moves on to the
                    // next one.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
                        {
                            // The source pointer moves back into R0 through an add of zero, which
                            // also sets C and V, both clear.
                            uint RD = ctx.R4;
                            uint RN = RD;
                            uint RM = 0u;
                            ctx.R0 = RD = unchecked(RN + RM);
                            ctx.C = RD < RN;
                            ctx.V = (((RN ^ RD) & (RM ^ RD)) >> 31) != 0;
                        }
                        {
                            uint addr = ctx.R0;
                            // The three words land in R2, R3 and R4, replacing the offset, the
                            // index and the source pointer. Nothing after the copy reads those
                            // values, and R4 is restored from the stack.
                            ctx.R2 = Memory.Read32((addr + 0), 3356280844u);
                            ctx.R3 = Memory.Read32((addr + 4), 3356280844u);
                            ctx.R4 = Memory.Read32((addr + 8), 3356280844u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                            ctx.R0 = addr + 12;
                        }
                        {
                            // Writing the first word also replaces the slot's first byte, which
                            // the emptiness test reads, with the record's first byte.
                            uint addr = ctx.R1;
                            Memory.Write32((addr + 0), ctx.R2);
                            Memory.Write32((addr + 4), ctx.R3);
                            Memory.Write32((addr + 8), ctx.R4);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                            ctx.R1 = addr + 12;
                        }
                        {
                            uint addr = ctx.R0;
                            // The last 8 bytes, source offsets 12 to 19, go to slot offsets 12 to
                            // 19 and complete the 20 bytes.
                            ctx.R2 = Memory.Read32((addr + 0), 536879104u);
                            ctx.R3 = Memory.Read32((addr + 4), 536879104u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                            ctx.R0 = addr + 8;
                        }
                        {
                            uint addr = ctx.R1;
                            Memory.Write32((addr + 0), ctx.R2);
                            Memory.Write32((addr + 4), ctx.R3);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                            ctx.R1 = addr + 8;
                        }
                        // The copy path's result is 0 in R0. The loop is left at once, so the
                        // later slots are not touched.
                        ctx.R0 = 0u;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        copied = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Advances to the next slot: the offset grows by 20 and the index by 1.
                    ctx.R2 = unchecked(ctx.R2 + 20);
                    ctx.R3 = unchecked(ctx.R3 + 1);
                    {
                        uint a = ctx.R3;
                        uint b = 3u;
                        uint RD = a - b;
                        {
                            ctx.C = a >= b;
                            ctx.V = (((a ^ b) & (a ^ RD)) >> 31) != 0;
                            ctx.N = (int)(RD) < 0;
                            ctx.Z = RD == 0;
                        }
                    }
                    // The search ends after index 3. R3 = 4 gives 4 - 3 = 1, a signed
                    // greater-than; R3 = 3 gives zero and the loop runs again.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } while (true);
                // Reached without a copy only when none of the four slots had a zero first byte.
                if (!copied)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint addr = ctx.R13;
                    ctx.R4 = Memory.Read32(addr + 0, 1191724808u);
                    ctx.R5 = Memory.Read32(addr + 4, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = ctx.R13 + 8;
                }
                {
                    uint addr = ctx.R13;
                    // The return address goes into R1 so that R0 keeps the 0 or 1 result.
                    ctx.R1 = Memory.Read32((addr + 0), 100664832u);
                    ctx.R13 = ctx.R13 + 4;
                }
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != _return)
                {
                    // Targets from 0x08095FB2 up to, but not including, 0x08095FE8 count as inside
                    // this function and raise the jump error; any other mismatch is dispatched
                    // indirectly.
                    if ((target & ~1u) - 0x08095FB2 < 0x36)
                    {
                        throw Recomp.JumpError("sub_8095FB0", 0x08095FE6, target);
                    }

                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
