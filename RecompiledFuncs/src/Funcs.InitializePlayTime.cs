/*
 * Stores the play-time address 0x02038C80 in the word at 0x0203B47C, then calls ResetPlayTime with
 * that address in R0 to zero the record. R14 is saved on the emulated stack around the call.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void InitializePlayTime(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 3, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r14}
            { uint __sp = ctx.R13; uint __addr = __sp - 4;
              AGBModern.Memory.Write32(__addr, ctx.R14);
              ctx.R13 = __sp - 4; }
            // ldr r1, =0x0203b47c
            ctx.R1 = 0x203B47Cu;
            // ldr r0, =0x02038c80
            ctx.R0 = 0x2038C80u;
            // str r0, [r1, #0]
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The emulated return address has bit 0 set. This makes ResetPlayTime's ra equal
            // 0x8094F94, so its bx r14 returns natively to this point.
            ctx.R14 = 0x8094F95u;
            Funcs.ResetPlayTime(ctx);
            // While unwinding, execution continues here only if TryResumeAt accepts this address;
            // otherwise the method returns at once and skips the pop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094F94u)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            { uint __sp = ctx.R13; uint __addr = __sp;
              ctx.R0 = AGBModern.Memory.Read32(__addr, 3028071548u);
              ctx.R13 = __sp + 4; }
            // bx r0
            { uint __t = ctx.R0; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0); if ((__t & ~1u) != ra) { if ((__t & ~1u) - 0x08094F8Au < 0x16u) throw Recomp.JumpError("InitializePlayTime", 0x8094F96u, __t); Recomp.IndirectJump(ctx, __t); } }
        }
    }
}
