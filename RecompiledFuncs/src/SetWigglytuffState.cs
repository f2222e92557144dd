/*
 * Stores R0 as the state word at offset 4 of the block whose pointer is kept at 0x203B290. It then
 * calls sub_8021D5C and UpdateWigglytuffDialogue in that order, with the new state already in
 * place. Only the return address is pushed, since no register has to survive the calls.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
// FUNCTION: ROM:08021D44
// SetWigglytuffState()
public static void SetWigglytuffState(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1U;




    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint _origSp = ctx.R13;
    Memory.Write32(_origSp - 4, ctx.R14);
    ctx.R13 = _origSp - 4;
    ctx.R1 = 0x203B290;
    ctx.R1 = Loads.Word(ctx.R1, 4026593280u);
    // sub_8021C5C reads this same word to choose its handler.
    Memory.Write32(ctx.R1 + 0x4, ctx.R0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021D51;
    Funcs.sub_8021D5C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021D50)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021D55;
    Funcs.UpdateWigglytuffDialogue(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021D54)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    _origSp = ctx.R13;
    ctx.R0 = Memory.Read32(_origSp, 2995827344u);
    ctx.R13 = _origSp + 4;
    uint _indirectTarget1 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(_indirectTarget1, (_indirectTarget1 & 1) != 0);
    if ((_indirectTarget1 & ~1U) != returnAddress) {
        // Targets from 0x8021D46 to 0x8021D5B lie inside this routine and raise JumpError.
        if (((_indirectTarget1 & ~1U) - 0x8021D46u) < 0x16u) throw Recomp.JumpError("SetWigglytuffState", 0x8021D56, _indirectTarget1);
        Recomp.IndirectJump(ctx, _indirectTarget1);
        return;
    }

}

}

}
