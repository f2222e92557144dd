/*
 * Returns 1 in R0 when the low byte of the argument is above 62 or appears in the byte list at
 * 0x0810A350. It returns 0 when that byte is 62 or below and absent from the list. The list is
 * read one byte at a time until the value 63, which ends it; an empty list whose first byte is 63
 * gives 0 for every id from 0 to 62. The invalid flag carries the outcome out of the nested
 * branches, so a single block writes the result 1.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void IsNotValidDungeon(RecompContext ctx)
        {
            uint ENTRY_RA = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint RSP = ctx.R13;
            uint SP = RSP - 8;
            Write32(SP + 0x0000, ctx.R4);
            Write32(SP + 0x0004, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 2);
            ctx.R13 = RSP - 8;
            // Only the low eight bits of R0 take part; for example 0x13E becomes 0x3E.
            ctx.R0 = ctx.R0 << 24;
            ctx.R3 = ctx.R0 >> 24;
            uint dungeon = ctx.R3;
            uint limit = 62;
            uint limitDiff = dungeon - limit;
            ctx.Z = limitDiff == 0;
            ctx.C = dungeon >= limit;
            ctx.V = (int)((dungeon ^ limit) & (dungeon ^ limitDiff)) < 0;
            bool invalid = true;
            // Carry clear means below 62 and zero means equal, so ids 0 to 62 go on to the list
            // search. For example, 70 gives a difference of 8 with carry set and goes straight to
            // the result 1.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                invalid = false;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R2 = 0;
                ctx.R0 = 0x0810A350;
                ctx.R1 = Read8(ctx.R0, 692005183u);
                // R4 keeps the list start so each step can recompute its address from the index in
                // R2.
                ctx.R4 = ctx.R0;
                uint first = ctx.R1;
                uint terminator = 63;
                uint firstDiff = first - terminator;
                ctx.Z = firstDiff == 0;
                ctx.C = first >= terminator;
                ctx.V = (int)((first ^ terminator) & (first ^ firstDiff)) < 0;
                // A list that starts with the terminator is skipped entirely and leaves the result
                // at 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        ctx.R0 = ctx.R2 + ctx.R1;
                        // The first pass rereads byte 0 even though it was already compared
                        // against 63, so a match on the first entry is found here.
                        ctx.R0 = Read8(ctx.R0, 3505574130u);
                        uint entry = ctx.R0;
                        uint wanted = ctx.R3;
                        uint entryDiff = entry - wanted;
                        ctx.Z = entryDiff == 0;
                        ctx.C = entry >= wanted;
                        ctx.V = (int)((entry ^ wanted) & (entry ^ entryDiff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            invalid = true;
                            break;
                        }

                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = ctx.R2 + 1;
                        ctx.R0 = ctx.R2 + ctx.R4;
                        // A value of 63 ends the search with the result 0; otherwise the loop
                        // comes back to compare this same byte with the id.
                        ctx.R0 = Read8(ctx.R0, 3522613750u);
                        uint next = ctx.R0;
                        uint end = 63;
                        uint nextDiff = next - end;
                        ctx.Z = nextDiff == 0;
                        ctx.C = next >= end;
                        ctx.V = (int)((next ^ end) & (next ^ nextDiff)) < 0;
                        if (ctx.Z)
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                if (!invalid)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint validResult = 0;
                    ctx.N = (int)validResult < 0;
                    ctx.Z = validResult == 0;
                    ctx.R0 = validResult;
                }
            }

            // Reached both for ids above 62 and for a list hit; the flags are set as for a move of
            // 1.
            if (invalid)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint invalidResult = 1;
                ctx.N = (int)invalidResult < 0;
                ctx.Z = invalidResult == 0;
                ctx.R0 = invalidResult;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            RSP = ctx.R13;
            SP = RSP;
            ctx.R4 = Read32(SP, 1191724808u);
            ctx.R13 = RSP + 4;
            SP = ctx.R13;
            // The pushed link value comes back in R1 and is the return target.
            ctx.R1 = Read32(SP, 0u);
            ctx.R13 = SP + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1U) != ENTRY_RA)
            {
                if ((target & ~1U) - 0x0809095E < 0x3A)
                    throw Recomp.JumpError("IsNotValidDungeon", 0x08090990, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
