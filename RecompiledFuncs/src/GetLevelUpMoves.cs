/*
 * Returns in R0 either the first word of an 8-byte entry or the constant 0x0810992B. The index is
 * the sign-extended low halfword of R0, and the table's base pointer is read from 0x02038C6C. The
 * control flow matches GetHMTMMoves: indices 421, 0 and 420, checked in that order, select the
 * constant. R14 is pushed on entry and popped into R1, so R1 holds the return address on exit.
 * Events are serviced once at entry, and later cycle costs accumulate in Scheduler.Cycles without
 * a further check.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs 
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void GetLevelUpMoves(RecompContext ctx)
            {
                // Return address with bit 0 masked off, compared with the popped address at the
                // end to detect a normal return.
                uint R14z = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint stackTop = ctx.R13;
                // Saves R14 below the current stack top; the epilogue pops it from the same slot.
                Memory.Write32(stackTop - 4u, ctx.R14);
                ctx.R13 = stackTop - 4u;
                // Sign-extends the low 16 bits of R0: 0x0000FFFF becomes -1, while 0x00010005
                // becomes 5.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                // Copy of the index kept for the offset calculation after R0 and R1 are reused.
                ctx.R2 = ctx.R1;
                ctx.R0 = 421u;
                uint species = ctx.R1;
                uint limit = ctx.R0;
                // Subtract-and-compare against 421; the four flags are written to ctx and left
                // there after return.
                uint diff = species - limit;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = species >= limit;
                ctx.V = (int)((species ^ limit) & (species ^ diff)) < 0;
                // Stays true unless every check passes and a table word has been loaded.
                bool useDefault = true;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Zero is the second index that selects the default.
                    uint value = ctx.R1;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // 210 doubled by the shift gives 420, the last special index.
                        ctx.R0 = 210u;
                        ctx.R0 = ctx.R0 << 1;
                        uint left = ctx.R2;
                        uint right = ctx.R0;
                        uint result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                            ctx.R0 = 0x02038C6Cu;
                            // Loads the table base pointer from the word at 0x02038C6C.
                            ctx.R1 = Word(ctx.R0, 0x18401840u);
                            // Index times 8; index 5 gives byte offset 40.
                            ctx.R0 = ctx.R2 << 3;
                            uint offset = ctx.R0;
                            uint table = ctx.R1;
                            uint entry = offset + table;
                            ctx.N = (int)entry < 0;
                            ctx.Z = entry == 0u;
                            ctx.C = entry < offset;
                            ctx.V = (int)((offset ^ entry) & (table ^ entry)) < 0;
                            ctx.R0 = entry;
                            // First word of the entry (offset 0), where GetHMTMMoves reads offset
                            // 4.
                            ctx.R0 = Word(ctx.R0, 0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            useDefault = false;
                        }
                    }
                }
                if (useDefault)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    // Default result for indices 421, 0 and 420.
                    ctx.R0 = 0x0810992Bu;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint returnBase = ctx.R13;
                // Pops the saved link register into R1 and moves the stack pointer back up by one
                // word.
                ctx.R1 = Memory.Read32(returnBase, 0u);
                ctx.R13 = returnBase + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Matching the entry-time return address means an ordinary return to the C#
                // caller.
                if ((target & ~1u) == R14z) return;
                // A single unsigned comparison covers the 58 bytes from 0x08092B1A; an address
                // there raises a jump error.
                if ((uint)((target & ~1u) - 0x08092B1Au) < 58u) throw Recomp.JumpError(nameof(GetLevelUpMoves), 0x08092B4Cu, target);
                // Every other return address goes through the dispatcher.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
