/*
 * Tears down the shop block whose pointer is stored in the word at 0x203B290. If that pointer is
 * nonzero, the word at offset 0xBC of the block goes to CloseFile and the block goes to
 * MemoryFree. The global is then set to 0, so a later call finds null and goes straight to the
 * return. Cycles are charged to Scheduler around every step, and pending events run on entry.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
// FUNCTION: ROM:08021D1C
// CleanWigglytuffShop()
public static void CleanWigglytuffShop(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1U;




    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint _origSp = ctx.R13;
    // R4 is saved because it holds 0x203B290 across both calls below.
    Memory.Write32(_origSp - 8, ctx.R4);
    Memory.Write32(_origSp - 8 + 4, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_origSp - 8, 2);
    ctx.R13 = _origSp - 8;
    ctx.R4 = 0x203B290;
    ctx.R0 = Loads.Word(ctx.R4, 3490238472u);
    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
    // A null pointer takes the short path, so the block is never freed twice.
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
        uint _sum = ctx.R0 + 0xBC;
        ctx.N = (int)_sum < 0; ctx.Z = _sum == 0u; ctx.C = _sum < ctx.R0; ctx.V = (int)((ctx.R0 ^ _sum) & (0xBCu ^ _sum)) < 0;
        ctx.R0 = _sum;
        ctx.R0 = Loads.Word(ctx.R0, 4269014643u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8021D2F;
        Funcs.CloseFile(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021D2E)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
        // R0 was overwritten with the 0xBC word before CloseFile, so the pointer is fetched again
        // through R4, which still holds 0x203B290.
        ctx.R0 = Loads.Word(ctx.R4, 4217174876u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8021D35;
        Funcs.MemoryFree(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021D34)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.N = false; ctx.Z = true;
        ctx.R0 = 0x0;
        Memory.Write32(ctx.R4, ctx.R0);
    }

    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    _origSp = ctx.R13;
    ctx.R4 = Memory.Read32(_origSp, 1191200512u);
    ctx.R13 = _origSp + 4;
    _origSp = ctx.R13;
    ctx.R0 = Memory.Read32(_origSp, 0u);
    ctx.R13 = _origSp + 4;
    uint _indirectTarget1 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(_indirectTarget1, (_indirectTarget1 & 1) != 0);
    if ((_indirectTarget1 & ~1U) != returnAddress) {
        // Unsigned subtraction makes this a single range test. A target from 0x8021D1E up to
        // 0x8021D43 lands inside this routine and is an error, while one below 0x8021D1E wraps to
        // a huge value and is dispatched.
        if (((_indirectTarget1 & ~1U) - 0x8021D1Eu) < 0x26u) throw Recomp.JumpError("CleanWigglytuffShop", 0x8021D3C, _indirectTarget1);
        Recomp.IndirectJump(ctx, _indirectTarget1);
        return;
    }

}

}

}
