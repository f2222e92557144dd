/*
 * Polls the Wigglytuff shop friend-area menu and turns the result into a status code in R0. It
 * passes the menu base from the global slot and the selected index at offset 116 to sub_8012A64. A
 * result of 1 plays menu sound 0 and returns 3. A result of 2 plays sound 1 and returns 2. Any
 * other result returns 0 without a sound. Only LR is saved on the stack.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;


public static partial class Funcs {
    public static partial class Original {
        public static void HandleWigglytuffShopFriendAreaMenuInput(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(1, 2, 2, 3, 0);
            if (Cycles >= NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint tmp1 = ctx.R13;
            Write32(tmp1 - 4, ctx.R14);
            ctx.R13 = tmp1 - 4;
            ctx.R0 = 0x0203B28C;
            // Loads the menu pointer from the global slot with no zero check, so a menu must
            // already be allocated.
            ctx.R0 = Word(ctx.R0, 4159830001u);
            ctx.R1 = Word(ctx.R0 + 116, 4181129526u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080217F9;
            // Calls sub_8012A64 with R0 = menu base and R1 = selected index. Its R0 result chooses
            // the branch.
            Funcs.sub_8012A64(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080217F8)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                uint tmp2 = ctx.R0;
                uint tmp3 = (1 + 0u);
                uint tmp4 = tmp2 - tmp3;
                ctx.Z = tmp4 == 0;
                ctx.C = tmp2 >= tmp3;
                ctx.V = (((tmp2 ^ tmp3) & (tmp2 ^ tmp4)) >> 31) != 0;
            }
            // Result 1: sound 0 is played, then R0 is overwritten with 3 as the return value.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint tmp8 = 0u;
                    ctx.N = ((int)tmp8 < 0);
                    ctx.Z = tmp8 == 0;
                    ctx.R0 = tmp8;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08021817;
                Funcs.PlayMenuSoundEffect(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08021816)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint tmp9 = 3u;
                    ctx.N = ((int)tmp9 < 0);
                    ctx.Z = tmp9 == 0;
                    ctx.R0 = tmp9;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint tmp5 = ctx.R0;
                    uint tmp6 = (2 + 0u);
                    uint tmp7 = tmp5 - tmp6;
                    ctx.Z = tmp7 == 0;
                    ctx.C = tmp5 >= tmp6;
                    ctx.V = (((tmp5 ^ tmp6) & (tmp5 ^ tmp7)) >> 31) != 0;
                }
                // Result neither 1 nor 2: R0 becomes 0 and no sound plays. For example, a result
                // of 5 returns 0.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint tmp10 = 0u;
                        ctx.N = ((int)tmp10 < 0);
                        ctx.Z = tmp10 == 0;
                        ctx.R0 = tmp10;
                    }
                } else {
                    // Result 2: sound 1 plays, then R0 is set to 2. The sound call's own return
                    // value is discarded.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint tmp11 = 1u;
                        ctx.N = ((int)tmp11 < 0);
                        ctx.Z = tmp11 == 0;
                        ctx.R0 = tmp11;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08021807;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08021806)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint tmp12 = 2u;
                        ctx.N = ((int)tmp12 < 0);
                        ctx.Z = tmp12 == 0;
                        ctx.R0 = tmp12;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint tmp13 = ctx.R13;
            // Pops the return address into R1, leaving R0 as the status code.
            ctx.R1 = Read32(tmp13, 3036722432u);
            ctx.R13 = tmp13 + 4;
            {
                uint tmp14 = ctx.R1;
                Cycles += JumpCycles(tmp14, (tmp14 & 1) != 0);
                if ((tmp14 & ~1u) != savedLR) {
                    // A target in the fixed nearby range raises JumpError. Any other mismatch goes
                    // through IndirectJump.
                    if ((tmp14 & ~1u) - 134354926 < 50) throw LibRecomp.Recomp.JumpError("HandleWigglytuffShopFriendAreaMenuInput", 134354974, tmp14);
                    LibRecomp.Recomp.IndirectJump(ctx, tmp14);
                }
            }
        }
    }
}
