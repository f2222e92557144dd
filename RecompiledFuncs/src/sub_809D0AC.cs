/*
 * Two small Thumb routines. sub_809D0AC saves its return address, calls sub_809D0BC, then pops
 * that address and returns or dispatches through it. nullsub_119 only charges one fetch, services
 * pending scheduler events, and returns through R14.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_809D0AC(RecompContext ctx) {
            var original_ra = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var original_sp = ctx.R13;
            Write32(original_sp - 4U, ctx.R14);
            ctx.R13 = original_sp - 4U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set to mark Thumb state, the usual ARM interworking
            // rule. The resume check below uses the same address with bit 0 cleared.
            ctx.R14 = 0x809D0B3U;
            Funcs.sub_809D0BC(ctx);
            // If the callee started an unwind that cannot resume at this call site, the method
            // stops here, and the rest of the epilogue is skipped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D0B2U)) return;
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Read32(ctx.R13, 0U); ctx.R13 += 4U;
            var jump_addr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if ((jump_addr & ~1U) != original_ra) {
                if ((jump_addr & ~1U) - 0x809D0AEU < 0x8U) {
                    throw Recomp.JumpError("sub_809D0AC", 0x809D0B4U, jump_addr);
                } else {
                    Recomp.IndirectJump(ctx, jump_addr);
                }
            }
        }
        
        /// <summary>
        /// Writes no memory and changes no register other than through event handling.
        /// </summary>
        public static void nullsub_119(RecompContext ctx) {
            var original_ra = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var jump_addr = ctx.R14;
            Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if ((jump_addr & ~1U) != original_ra) {
                Recomp.IndirectJump(ctx, jump_addr);
            }
        }
    }
}
