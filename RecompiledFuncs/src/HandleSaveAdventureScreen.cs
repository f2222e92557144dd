/*
 * Runs a guest routine that calls WriteSavePak once sub_80144A4 returns 0 for the stack slot it is
 * given. It then checks the low byte of WriteSavePak's result. Only a low byte of 0 goes on to
 * FinishWriteSavePak and then SetWonderMailMainMenuState with 16; a nonzero result at either step
 * skips the rest. The exit drops the slot, pops the saved return address and jumps to it.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void HandleSaveAdventureScreen(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes the link register, then reserves the one-word slot whose address is passed in
            // R0.
            var btmp189939 = ctx.R13;
            Memory.Write32(btmp189939 - 4, ctx.R14);
            ctx.R13 = btmp189939 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8039DAF;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039DAE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var tmp189940 = ctx.R0;
            var tmp189941 = 0u;
            var result189939 = tmp189940 - tmp189941;
            ctx.N = (int)result189939 < 0;
            ctx.Z = result189939 == 0;
            ctx.C = tmp189940 >= tmp189941;
            ctx.V = (int)((tmp189940 ^ tmp189941) & (tmp189940 ^ result189939)) < 0;
            // A nonzero return from sub_80144A4 skips every save call.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039DB7;
                WriteSavePak(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039DB6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low 8 bits of WriteSavePak's result for the
                // zero test. For example, 0x100 becomes 0 and counts as zero, while 0x01 becomes
                // 0x01000000 and skips FinishWriteSavePak.
                ctx.R0 = ctx.R0 << 24;
                var tmp189942 = ctx.R0;
                var tmp189943 = 0u;
                var result189940 = tmp189942 - tmp189943;
                ctx.N = (int)result189940 < 0;
                ctx.Z = result189940 == 0;
                ctx.C = tmp189942 >= tmp189943;
                ctx.V = (int)((tmp189942 ^ tmp189943) & (tmp189942 ^ result189940)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8039DC1;
                    FinishWriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039DC0)) return;
                    // The state argument 16 is loaded only after FinishWriteSavePak returns, since
                    // R0 is not kept across that call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var tmp189944 = 16u;
                    ctx.N = (int)tmp189944 < 0;
                    ctx.Z = tmp189944 == 0;
                    ctx.R0 = tmp189944;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8039DC7;
                    SetWonderMailMainMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039DC6)) return;
                }
            }
            // The shared exit drops the slot and pops the saved return address into R0, leaving
            // R13 back at its entry value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            var btmp189945 = ctx.R13;
            var sptmp189945 = btmp189945;
            ctx.R0 = Memory.Read32(sptmp189945, 0xB500B500);
            ctx.R13 = btmp189945 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // Returns normally when the target matches the caller's address. A target inside this
            // routine's range raises JumpError, and any other goes through IndirectJump.
            if ((jumpTarget & ~1u) != returnAddr)
            {
                switch (jumpTarget & ~1u)
                {
                    case 0x8039DA6 or 0x8039DA8 or 0x8039DAA or 0x8039DAC or 0x8039DAE or 0x8039DB0 or 0x8039DB2 or 0x8039DB4 or 0x8039DB6 or 0x8039DB8 or 0x8039DBA or 0x8039DBC or 0x8039DBE or 0x8039DC0 or 0x8039DC2 or 0x8039DC4 or 0x8039DC6 or 0x8039DC8 or 0x8039DCA: throw Recomp.JumpError("HandleSaveAdventureScreen", 0x8039DCA, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }
            }
        }
    }
}
