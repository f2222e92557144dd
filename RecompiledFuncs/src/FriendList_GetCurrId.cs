/*
 * Reads one signed 16-bit entry from a table inside the structure whose address is stored at
 * 0x3001B60, and returns it in R0. The entry's index is built from three signed halfwords in that
 * same structure, and the routine then returns through R14.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

using static Funcs;

public static partial class Funcs {
    public static partial class Original {
        public static void FriendList_GetCurrId(RecompContext ctx) {
            uint ReturnPC = ctx.R14 & ~1U;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(13, 2, 5, 3, 5); //Uncertain
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = 0x3001B60;
            ctx.R0 = Word(ctx.R0, 0x18811881);
            ctx.R2 = 886;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R3 = 0;
            // Offsets 886 and 884 (221 << 2) hold the two factors, and their signed product is
            // taken below.
            ctx.R2 = SignedHalfword(ctx.R1 + ctx.R3, 0x9B009B);
            ctx.R3 = 221;
            ctx.R3 = ctx.R3 << 2;
            ctx.R1 = ctx.R0 + ctx.R3;
            ctx.R3 = 0;
            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 0x23DC23DC);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            var tmp_2 = ctx.R2;
            ctx.R1 = (uint)((int)(tmp_2) * (int)(ctx.R1));
            ctx.R3 = 220;
            ctx.R3 = ctx.R3 << 2;
            ctx.R2 = ctx.R0 + ctx.R3;
            ctx.R3 = 0;
            ctx.R2 = SignedHalfword(ctx.R2 + ctx.R3, 0x490049);
            var tmp_5 = ctx.R1;
            ctx.R1 = tmp_5 + ctx.R2;
            // The halfword at offset 880 (220 << 2) is added and the sum is doubled to make a byte
            // offset into the table at offset 26. For example, factors 2 and 10 plus 3 give 23,
            // which doubles to 46.
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + 26;
            var tmp_7 = ctx.R0;
            var tmp_8 = ctx.R1;
            ctx.R0 = tmp_7 + tmp_8;
            ctx.C = ctx.R0 < tmp_7;
            ctx.V = (int)((tmp_7 ^ ctx.R0) & (tmp_8 ^ ctx.R0)) < 0;
            var tmp_9 = 0u;
            ctx.N = (int)(tmp_9) < 0;
            ctx.Z = tmp_9 == 0;
            ctx.R1 = tmp_9;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x1B601B60);
            var tmp_10 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_10, (tmp_10 & 1) == 1); //Uncertain, guessed
            // A return address that differs from the saved R14 is followed as an indirect jump. If
            // it lands inside this routine's own range, a jump error is raised instead.
            if ((tmp_10 & ~1U) != ReturnPC) {
                if ((tmp_10 & ~1U) >= 0x8023B46 && (tmp_10 & ~1U) < 0x8023B7C) {
                    throw Recomp.JumpError(nameof(FriendList_GetCurrId), 0x8023B72, tmp_10);
                }
                Recomp.IndirectJump(ctx, tmp_10);
            }
        }
    }
}
