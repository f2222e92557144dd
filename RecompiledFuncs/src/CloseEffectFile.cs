/*
 * Wraps one call to CloseFile. It pushes the link register R14 onto the emulated stack and calls
 * CloseFile with a fresh return address in R14. It then pops the saved value into R0 and branches
 * to it, adding the fetch and jump cycles to Scheduler.Cycles along the way.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void CloseEffectFile(RecompContext ctx) {
            // The caller's return address with its low bit cleared. The end of the method compares
            // against it to tell a normal return from any other branch target.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events run as soon as the cycle count reaches the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800F20B;
            Funcs.CloseFile(ctx);
            // During an unwind, execution continues here only if it can resume at the R14 value
            // just set, with its low bit cleared. Otherwise the method returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F20A)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            // The saved return address is popped into R0, so it replaces whatever CloseFile left
            // in R0.
            ctx.R0 = Memory.Read32(sp, 0x00000000);
            ctx.R13 = sp + 4;
            uint address = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            // If the target equals the caller's address, no jump is needed. The unsigned
            // subtraction makes any address below 0x800F206 wrap to a huge value, so one compare
            // tests the range [0x800F206, 0x800F20E). For example, 0x800F208 - 0x800F206 = 2,
            // which is under 8, so it throws.
            if ((address & ~1u) != returnAddress) {
                if ((address & ~1u) - 0x800F206 < (0x800F20E - 0x800F206)) {
                    throw Recomp.JumpError("CloseEffectFile", 0x800F20C, address);
                }
                Recomp.IndirectJump(ctx, address);
            }
        }
    }
}
