/*
 * Runs one step of the shop by dispatching on the state word at offset 4 of the block pointed to
 * by 0x203B290. States 0 to 0x17 index a table of 24 words at 0x8021C7C, and each word is matched
 * against known addresses; most cases call one handler and then return 0. A table entry of
 * 0x8021D0C returns 3 without a call. States above 0x17 and the 0x8021D10 entry call
 * WigglytuffShop_GoToFallbackState and return 0. Two flags carry the choice out of the switch to
 * the shared tail.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
// FUNCTION: ROM:08021C5C
// sub_8021C5C()
public static void sub_8021C5C(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1U;




    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint _origSp = ctx.R13;
    Memory.Write32(_origSp - 4, ctx.R14);
    ctx.R13 = _origSp - 4;
    ctx.R0 = 0x203B290;
    ctx.R0 = Loads.Word(ctx.R0, 672606231u);
    ctx.R0 = Loads.Word(ctx.R0 + 0x4, 3629373523u);
    // This is an unsigned test, where C set and Z clear means the state is above 0x17. So 0x18,
    // and also a negative state such as 0xFFFFFFFF, go to the fallback, while 0x17 itself is still
    // read from the table.
    uint _diff = ctx.R0 - 0x17;
    ctx.N = (int)_diff < 0; ctx.Z = _diff == 0u; ctx.C = ctx.R0 >= 0x17u; ctx.V = (int)((ctx.R0 ^ 0x17u) & (ctx.R0 ^ _diff)) < 0;
    // useFallback and keepResult start false, and only the paths that set them change the shared
    // tail below.
    bool useFallback = false;
    bool keepResult = false;
    if (ctx.C && !ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        useFallback = true;
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        // Each entry is four bytes, so state 3 gives 12, and adding 0x8021C7C gives 0x8021C88.
        ctx.R0 <<= 2;
        ctx.R1 = 0x8021C7C;
        uint _entry = ctx.R0 + ctx.R1;
        ctx.N = (int)_entry < 0; ctx.Z = _entry == 0u; ctx.C = _entry < ctx.R0; ctx.V = (int)((ctx.R0 ^ _entry) & (ctx.R1 ^ _entry)) < 0;
        ctx.R0 = _entry;
        // The table word is read from emulated memory, so its contents, not the case list, decide
        // which handler runs.
        ctx.R0 = Loads.Word(ctx.R0, 0u);
        uint targetAddress = ctx.R0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Entries are compared with bit 0 cleared, so a Thumb address with bit 0 set matches the
        // same case.
        switch (targetAddress & ~1U) {
            case 0x8021CDCu:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021CE1;
                Funcs.HandleWigglytuffMainMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021CE0)) return;
                // Whatever the handler leaves in R0 is discarded, because with keepResult false
                // the tail sets R0 to 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 0x8021CE2u:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021CE7;
                Funcs.sub_8022538(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021CE6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 0x8021CE8u:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021CED;
                Funcs.sub_80225C8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021CEC)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 0x8021CEEu:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021CF3;
                Funcs.HandleWigglytuffConfirmFriendAreaMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021CF2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 0x8021CF4u:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021CF9;
                Funcs.sub_80226F0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021CF8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 0x8021CFAu:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021CFF;
                Funcs.sub_8022790(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021CFE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 0x8021D00u:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021D05;
                Funcs.sub_8022668(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021D04)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 0x8021D06u:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021D0B;
                Funcs.sub_8022684(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021D0A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 0x8021D0Cu:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false; ctx.Z = false;
                // Only this entry returns a nonzero value, and keepResult keeps the tail from
                // overwriting it.
                ctx.R0 = 3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                keepResult = true;
                break;
            case 0x8021D10u:
                // This entry shares the fallback call with states above 0x17.
                useFallback = true;
                break;
            default:
                // A table word matching none of the known addresses cannot be dispatched and
                // raises SwitchError.
                throw Recomp.SwitchError("sub_8021C5C", 0x8021C70, targetAddress);
        }
    }

    // The fallback call's result in R0 is also replaced by 0 in the next step.
    if (useFallback) {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8021D15;
        Funcs.WigglytuffShop_GoToFallbackState(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021D14)) return;
    }

    if (!keepResult) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.N = false; ctx.Z = true;
        ctx.R0 = 0;
    }

    // The saved return address is popped into R1, so R0 keeps the result.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    _origSp = ctx.R13;
    ctx.R1 = Memory.Read32(_origSp, 0u);
    ctx.R13 = _origSp + 4;
    uint _indirectTarget2 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_indirectTarget2, (_indirectTarget2 & 1) != 0);
    if ((_indirectTarget2 & ~1U) != returnAddress) {
        // Targets from 0x8021C5E to 0x8021D19 lie within this routine and raise JumpError, while
        // lower ones wrap and are dispatched.
        if (((_indirectTarget2 & ~1U) - 0x8021C5Eu) < 0xBCu) throw Recomp.JumpError("sub_8021C5C", 0x8021D18, _indirectTarget2);
        Recomp.IndirectJump(ctx, _indirectTarget2);
        return;
    }

}

}

}
