/*
 * Runs one IQ skill info menu step as an emulated Thumb routine on the shared RecompContext. It
 * saves the return address and calls HandleIQSkillInfoMenuState. Only when that returns 2 or 3
 * does it call CleanIQSkillInfoMenu and then SetIQSkillMenuState with 1. The popped return address
 * either returns to the C# caller or goes through IndirectJump.
 */
using LibRecomp;
using Scheduler = AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
public static void HandleIQSkillMenuInfo(RecompContext ctx)
{
    uint func_원본주소 = unchecked(ctx.R14 & ~1U);
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    // str r14, [r13, #-4 ]!
    Write32(ctx.R13 - 4, ctx.R14);
    ctx.R13 = unchecked(ctx.R13 - 4);
    // bl HandleIQSkillInfoMenuState
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x801C22FU;
    HandleIQSkillInfoMenuState(ctx);
    if (IsUnwinding && !TryResumeAt(0x801C22EU)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // cmp r0, #1
    ctx.R1 = 0x1U;
    ctx.R2 = unchecked(ctx.R0 - ctx.R1);
    ctx.N = (int)ctx.R2 < 0;
    ctx.Z = ctx.R2 == 0U;
    ctx.C = (uint)ctx.R0 >= (uint)ctx.R1;
    ctx.V = unchecked((int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ ctx.R2)) >> 31) != 0;
    // Unsigned lower-or-same: R0 of 0 or 1 skips to the epilogue, while a negative value is a
    // large unsigned number and goes on to the next compare.
    if (!ctx.C || ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0, #3
        ctx.R1 = 0x3U;
        ctx.R2 = unchecked(ctx.R0 - ctx.R1);
        ctx.N = (int)ctx.R2 < 0;
        ctx.Z = ctx.R2 == 0U;
        ctx.C = (uint)ctx.R0 >= (uint)ctx.R1;
        ctx.V = unchecked((int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ ctx.R2)) >> 31) != 0;
        // Unsigned above 3 also skips. For R0 = 5, C is set and Z clear, so only 2 or 3 reach the
        // cleanup.
        if (ctx.C && !ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CleanIQSkillInfoMenu
            ctx.R14 = 0x801C23BU;
            CleanIQSkillInfoMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x801C23AU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #1
            ctx.R0 = 0x1U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SetIQSkillMenuState
            ctx.R14 = 0x801C241U;
            SetIQSkillMenuState(ctx);
            if (IsUnwinding && !TryResumeAt(0x801C240U)) return;
        }
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    ctx.R0 = Read32(ctx.R13, 0xB5F0B5F0);
    ctx.R13 = ctx.R13 + 4;
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
    if ((ctx.R0 & ~1U) != func_원본주소)
    {
        // 0x801C22A + 26 = 0x801C244. A target inside this routine throws JumpError, and any other
        // target goes to IndirectJump.
        if (unchecked((ctx.R0 & ~1U) - 0x801C22AU) < 26)
        {
            throw JumpError("HandleIQSkillMenuInfo", 0x801C242, ctx.R0);
        }
        IndirectJump(ctx, ctx.R0);
    }
}

    }
}
