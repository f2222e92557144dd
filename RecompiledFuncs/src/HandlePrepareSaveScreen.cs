/*
 * Runs a guest routine that passes sub_80144A4 the address of a one-word stack slot in R0. Only
 * when that call returns 0 does it set the menu state to 15 through SetWonderMailMainMenuState and
 * then call PrepareSavePakWrite with R0 = 0. A nonzero result skips both calls. The slot's
 * contents are never read here; the routine drops the slot, pops the saved return address and
 * jumps to it.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void HandlePrepareSaveScreen(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes the link register, then reserves the 4-byte slot whose address becomes R0 for
            // sub_80144A4.
            var btmp189919 = ctx.R13;
            Memory.Write32(btmp189919 - 4, ctx.R14);
            ctx.R13 = btmp189919 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8039D73;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D72)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var tmp189920 = ctx.R0;
            var tmp189921 = 0u;
            var result189919 = tmp189920 - tmp189921;
            ctx.N = (int)result189919 < 0;
            ctx.Z = result189919 == 0;
            ctx.C = tmp189920 >= tmp189921;
            ctx.V = (int)((tmp189920 ^ tmp189921) & (tmp189920 ^ result189919)) < 0;
            // Z is set only when sub_80144A4 returned 0; any other value goes straight to the
            // exit.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var tmp189922 = 15u;
                ctx.N = (int)tmp189922 < 0;
                ctx.Z = tmp189922 == 0;
                ctx.R0 = tmp189922;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039D7D;
                SetWonderMailMainMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D7C)) return;
                // R0 is set to 0 only after SetWonderMailMainMenuState returns, because R0 is not
                // preserved across a call.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var tmp189923 = 0u;
                ctx.N = (int)tmp189923 < 0;
                ctx.Z = tmp189923 == 0;
                ctx.R0 = tmp189923;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039D83;
                PrepareSavePakWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D82)) return;
            }
            // Drops the slot and pops the saved link register into R0, restoring R13 to its entry
            // value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            var btmp189924 = ctx.R13;
            var sptmp189924 = btmp189924;
            ctx.R0 = Memory.Read32(sptmp189924, 0xB500B500);
            ctx.R13 = btmp189924 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // The method returns normally on a match with the caller's address. A target inside
            // this routine raises JumpError, and any other target goes to IndirectJump.
            if ((jumpTarget & ~1u) != returnAddr)
            {
                switch (jumpTarget & ~1u)
                {
                    case 0x8039D6A or 0x8039D6C or 0x8039D6E or 0x8039D70 or 0x8039D72 or 0x8039D74 or 0x8039D76 or 0x8039D78 or 0x8039D7A or 0x8039D7C or 0x8039D7E or 0x8039D80 or 0x8039D82 or 0x8039D84 or 0x8039D86: throw Recomp.JumpError("HandlePrepareSaveScreen", 0x8039D86, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }
            }
        }
    }
}
