/*
 * Makes four calls in fixed order, CopySpritesToOam, nullsub_13, sub_8005304 and nullsub_14, then
 * bumps two adjacent halfword counters at a fixed address. The first only increments and wraps at
 * 16 bits; the second goes back to 0 once it passes 11, so it steps through 0 to 11. Only R14 is
 * pushed on entry.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
// Address: 0x80A73EC
public static void sub_80A73EC(RecompContext ctx)
{
    var _65 = ctx.R14 & ~1u;
    Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    if (Cycles >= NextEvent)
    {
        Recomp.HandleEvents(ctx);
    }
    uint _66 = ctx.R13;
    Write32(_66 - 4, ctx.R14);
    ctx.R13 = _66 - 4;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Each call sets R14 one past its resume point; if an unwind is in progress and cannot resume
    // there, the method returns without the later calls or counter updates.
    ctx.R14 = 134902771;
    Funcs.CopySpritesToOam(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902770)) return;
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134902775;
    Funcs.nullsub_13(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902774)) return;
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134902779;
    Funcs.sub_8005304(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902778)) return;
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134902783;
    Funcs.nullsub_14(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902782)) return;
    Cycles += 4 + CPUTiming.ROMFetch(5, 4, 3, 3, 1);
    ctx.R1 = 33791436;
    ctx.R0 = Loads.Halfword(ctx.R1, 2148040712);
    // The 16-bit store makes 0xFFFF wrap to 0.
    ctx.R0 = ctx.R0 + 1;
    Write16(ctx.R1, (ushort)ctx.R0);
    ctx.R1 = 33791438;
    ctx.R0 = Loads.Halfword(ctx.R1, 2148040712);
    ctx.R0 = ctx.R0 + 1;
    Write16(ctx.R1, (ushort)ctx.R0);
    ctx.R0 = ctx.R0 << 16;
    ctx.R0 = ctx.R0 >> 16;
    uint _67 = ctx.R0;
    uint _68 = 11;
    uint _69 = _67 - _68;
    ctx.N = (int)_69 < 0;
    ctx.Z = _69 == 0;
    ctx.C = _67 >= _68;
    ctx.V = (int)((_67 ^ _68) & (_67 ^ _69)) < 0;
    // Unsigned test: 11 or less is kept, anything larger is written back as 0; e.g. 10 becomes 11
    // and stays, 11 becomes 12 and is reset.
    if (!ctx.C || ctx.Z)
    {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        uint _70 = 0;
        ctx.N = (int)_70 < 0;
        ctx.Z = _70 == 0;
        ctx.R0 = _70;
        Write16(ctx.R1, (ushort)ctx.R0);
    }
    Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint _71 = ctx.R13;
    uint _72 = _71;
    // Pops the saved R14 into R0; a match with the entry value returns normally, a target within
    // 0x3A bytes after this routine's start raises JumpError, otherwise IndirectJump takes over.
    ctx.R0 = Read32(_72, 0);
    ctx.R13 = _71 + 4;
    uint _73 = ctx.R0;
    Cycles += CPUTiming.JumpCycles(_73, (_73 & 1u) != 0);
    if ((_73 & ~1u) != _65)
    {
        if ((_73 & ~1u) - 0x80a73ee < 0x3a)
            throw Recomp.JumpError("sub_80A73EC", 134902812, _73);
        Recomp.IndirectJump(ctx, _73);
    }
}

    }
}
