/*
 * Sets the word at 0x020399E8+36 to the value passed in R0. Only a real change also zeros the five
 * words at offsets 40 to 56. When the stored value already equals R0, memory is left as it is and
 * R0 keeps that value. When it changes, R0 returns 0. Example: with 3 stored, a call with 5 stores
 * 5, clears offsets 40 to 56 and returns 0. A second call with 5 writes nothing and returns 5.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_809D100(RecompContext ctx) {
            var original_ra = ctx.R14 & ~1U;
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var original_sp = ctx.R13;
            Write32(original_sp - 4U, ctx.R14);
            ctx.R13 = original_sp - 4U;
            // R2 holds the requested value, because R0 is reused for the loaded word and later for
            // zero.
            ctx.R2 = ctx.R0;
            ctx.R1 = 0x020399E8U;
            ctx.R0 = Loads.Word(ctx.R1 + 36U, 0xD006D006U);
            uint tmp = ctx.R0;
            uint requested = ctx.R2;
            uint difference = tmp - requested;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0U;
            ctx.C = tmp >= requested;
            ctx.V = (int)((tmp ^ requested) & (tmp ^ difference)) < 0;
            // The values are equal, so only the branch fetch is charged.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(0, 2, 1, 4, 0);
                // The new value is written before the dependent fields are cleared, and those
                // fields are cleared only when the value actually changes.
                Write32(ctx.R1 + 36U, ctx.R2);
                uint cleared = 0U;
                ctx.N = (int)cleared < 0;
                ctx.Z = cleared == 0U;
                ctx.R0 = cleared;
                Write32(ctx.R1 + 40U, ctx.R0);
                Write32(ctx.R1 + 44U, ctx.R0);
                Write32(ctx.R1 + 48U, ctx.R0);
                Write32(ctx.R1 + 52U, ctx.R0);
                Write32(ctx.R1 + 56U, ctx.R0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Read32(ctx.R13, 0U); ctx.R13 += 4U;
            var jump_addr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if ((jump_addr & ~1U) != original_ra) {
                // Return addresses inside this routine's own range raise an error, and other
                // mismatched addresses are dispatched indirectly.
                if ((jump_addr & ~1U) - 0x809D102U < 0x22U) {
                    throw Recomp.JumpError("sub_809D100", 0x809D11CU, jump_addr);
                } else {
                    Recomp.IndirectJump(ctx, jump_addr);
                }
            }
        }
    }
}
