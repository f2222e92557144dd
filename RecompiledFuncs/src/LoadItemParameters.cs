/*
 * Stores 0x020389A8 at 0x0203B460, the pointer that GetNumberOfFilledInventorySlots and
 * InitializeMoneyItems read as their base. It then calls OpenFileAndGetFileDataPtr with R0 =
 * 0x08109764 and R1 = 0x08300500. The returned pointer is stored at 0x020389A0, and the word four
 * bytes past it is stored at 0x020389A4.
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
        public static void LoadItemParameters(RecompContext ctx)
        {
            uint ENTRY_RA = ctx.R14 & ~1U;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 5, 2, 5, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint SP = ctx.R13;
            Write32(SP - 4, ctx.R14);
            ctx.R13 = SP - 4;
            ctx.R1 = 0x0203B460;
            ctx.R0 = 0x020389A8;
            // Once this store has run, the loads from 0x0203B460 in the other routines yield the
            // same address that GetMoneyItemsInfo returns.
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = 0x08109764;
            ctx.R1 = 0x08300500;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080909A9;
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080909A8)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 5, 1);
            ctx.R1 = 0x020389A0;
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x020389A4;
            ctx.R0 = Loads.Word(ctx.R0 + 0x0004, 3154230273u);
            Write32(ctx.R1, ctx.R0);
            SP = ctx.R13;
            // Only the link register was pushed, so the single pop brings it back into R0 as the
            // return target.
            ctx.R0 = Read32(SP, 0u);
            ctx.R13 = SP + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1U) != ENTRY_RA)
            {
                if ((target & ~1U) - 0x0809099A < 0x36)
                    throw Recomp.JumpError("LoadItemParameters", 0x080909B4, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
