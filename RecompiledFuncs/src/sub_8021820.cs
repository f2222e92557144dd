/*
 * Refreshes the friend-area info screen in two steps. First sub_8021878 resets input and shows the
 * menu windows, then PopulateWigglytuffShopFriendAreaInfoScreen fills them. The order matters
 * because the windows must be shown before they are populated. Only LR is saved, and an unwind
 * that cannot resume after either call returns at once.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;


public static partial class Funcs {
    public static partial class Original {
        public static void sub_8021820(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint tmp1 = ctx.R13;
            Write32(tmp1 - 4, ctx.R14);
            ctx.R13 = tmp1 - 4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08021827;
            // Whatever R0 to R3 hold on entry are passed through unchanged to sub_8021878.
            Funcs.sub_8021878(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08021826)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802182B;
            Funcs.PopulateWigglytuffShopFriendAreaInfoScreen(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802182A)) return;
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint tmp2 = ctx.R13;
            // Pops the saved LR into R0 for the return check.
            ctx.R0 = Read32(tmp2, 0u);
            ctx.R13 = tmp2 + 4;
            {
                uint tmp29 = ctx.R0;
                Cycles += JumpCycles(tmp29, (tmp29 & 1) != 0);
                if ((tmp29 & ~1u) != savedLR) {
                    // A target in the small fixed range raises JumpError. A differing target
                    // elsewhere is dispatched through IndirectJump.
                    if ((tmp29 & ~1u) - 134354978 < 12) throw LibRecomp.Recomp.JumpError("sub_8021820", 134354988, tmp29);
                    LibRecomp.Recomp.IndirectJump(ctx, tmp29);
                }
            }
        }
    }
}
