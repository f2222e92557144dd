/*
 * Each routine saves the return address in R14 on the emulated stack and calls a helper with R14
 * set to an odd return address. It then pops the saved word into R0 and branches to it. Cycle
 * costs go to the scheduler at each step, and due events run before the body. If the popped target
 * equals the entry return address, the routine just returns; a target inside the routine's own
 * range throws, and any other target goes through an indirect jump.
 */
using System.Diagnostics.CodeAnalysis;

using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80993D8(RecompContext ctx) {
            // Bit 0 is cleared, so a popped return address matches whether or not its low bit is
            // set.
            uint jumpAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint SP = ctx.R13;
            Memory.Write32(SP - 0x4, ctx.R14);
            ctx.R13 = SP - 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80993DF;
            sub_80A4B38(ctx);
            // While unwinding, execution continues here only if resuming at the call's return
            // point succeeds.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80993DE)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint SP1 = ctx.R13;
            uint popAddr = SP1;
            ctx.R0 = Memory.Read32(popAddr);
            ctx.R13 = SP1 + 0x4;
            uint jumpPC = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpPC, (jumpPC & 1U) != 0);
            if ((jumpPC & ~1U) != jumpAddress) {
                // The unsigned subtraction makes targets 0x80993DA through 0x80993E1 give values
                // below 8; for example, 0x80993DC gives 2. Lower targets wrap to large values.
                if ((jumpPC & ~1U) - 0x80993DA < 0x8) {
                    throw Recomp.JumpError(nameof(sub_80993D8), 0x80993E0, jumpPC);
                }
                Recomp.IndirectJump(ctx, jumpPC);
            }
        }

        public static void sub_80993E4(RecompContext ctx) {
            uint jumpAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint SP = ctx.R13;
            Memory.Write32(SP - 0x4, ctx.R14);
            ctx.R13 = SP - 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80993EB;
            sub_80A4B54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80993EA)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint SP1 = ctx.R13;
            uint popAddr = SP1;
            ctx.R0 = Memory.Read32(popAddr);
            ctx.R13 = SP1 + 0x4;
            uint jumpPC = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpPC, (jumpPC & 1U) != 0);
            if ((jumpPC & ~1U) != jumpAddress) {
                // The same range check applies here, covering 0x80993E6 through 0x80993ED.
                if ((jumpPC & ~1U) - 0x80993E6 < 0x8) {
                    throw Recomp.JumpError(nameof(sub_80993E4), 0x80993EC, jumpPC);
                }
                Recomp.IndirectJump(ctx, jumpPC);
            }
        }

    }
}
