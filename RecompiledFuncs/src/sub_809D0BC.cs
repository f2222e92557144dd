/*
 * Resets a state block at 0x020399E8. It copies two words from a ROM table at 0x08116478 into
 * offsets 60 and 64 and clears the byte at 68. It then calls sub_809D158 with R0 = 0, sets offset
 * 4 to 0xFFFFFFFF, and zeros the words at 8, 12, 16 and 36 through 56. The words at 36 to 56 are
 * the same fields sub_809D100 updates, so after this routine runs, sub_809D100(0) finds a match
 * and writes nothing.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_809D0BC(RecompContext ctx) {
            var original_ra = ctx.R14 & ~1U;
            Cycles += 4 + CPUTiming.ROMFetch(6, 4, 2, 6, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var original_sp = ctx.R13;
            // Builds a 12-byte frame holding R4, R5 and the return address, lowest address first,
            // matching the pops at the end.
            uint frame = original_sp - 12U;
            Write32(frame, ctx.R4);
            Write32(frame + 4U, ctx.R5);
            Write32(frame + 8U, ctx.R14);
            // Takes back part of the fetch cost charged on entry, because the three stores are
            // sequential accesses.
            Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = original_sp - 12U;
            ctx.R5 = 0x020399E8U;
            ctx.R1 = 0x08116478U;
            ctx.R2 = Loads.Word(ctx.R1, 0x63EA63EAU);
            ctx.R3 = Loads.Word(ctx.R1 + 4U, 0x642B642BU);
            // Offsets 60 and 64 receive consecutive ROM words, so they keep the table's order.
            Write32(ctx.R5 + 60U, ctx.R2);
            Write32(ctx.R5 + 64U, ctx.R3);
            ctx.R0 = ctx.R5;
            uint tmp = ctx.R0;
            uint offset = 0x00000044U;
            uint sum = tmp + offset;
            ctx.C = sum < tmp;
            ctx.V = (int)((tmp ^ sum) & (offset ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R4 = 0U;
            // Offset 68 (0x44) is cleared as a single byte, not a word. R4 is set to 0 here and
            // reused as the zero for every later store.
            Write8(ctx.R0, (byte)(ctx.R4));
            uint cleared = 0U;
            ctx.N = (int)cleared < 0;
            ctx.Z = cleared == 0U;
            ctx.R0 = cleared;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D0D9U;
            // The stores after this call use R4 as zero and R5 as the base, so they depend on both
            // registers coming back unchanged.
            Funcs.sub_809D158(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D0D8U)) return;
            // The cost of the whole post-call store sequence is charged in one step before the
            // stores run.
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 10, 0);
            Write32(ctx.R5 + 8U, ctx.R4);
            Write32(ctx.R5 + 12U, ctx.R4);
            Write32(ctx.R5 + 16U, ctx.R4);
            ctx.R0 = 1U;
            uint one = ctx.R0;
            uint zero = 0U;
            // 0 - 1 gives 0xFFFFFFFF, stored at offset 4, while its neighbours at 8 to 16 are
            // zeroed.
            uint negated = zero - one;
            ctx.N = (int)negated < 0;
            ctx.Z = negated == 0U;
            ctx.C = zero >= one;
            ctx.V = (int)((zero ^ one) & (zero ^ negated)) < 0;
            ctx.R0 = negated;
            Write32(ctx.R5 + 4U, ctx.R0);
            // Zeros the six consecutive words at offsets 36, 40, 44, 48, 52 and 56.
            Write32(ctx.R5 + 36U, ctx.R4);
            Write32(ctx.R5 + 40U, ctx.R4);
            Write32(ctx.R5 + 44U, ctx.R4);
            Write32(ctx.R5 + 48U, ctx.R4);
            Write32(ctx.R5 + 52U, ctx.R4);
            Write32(ctx.R5 + 56U, ctx.R4);
            uint saved = ctx.R13;
            // Restores the caller's R4 and R5 from the frame, then pops the return address into R0
            // for the jump check.
            ctx.R4 = Read32(saved, 0x47004700U);
            ctx.R5 = Read32(saved + 4U, 0x47004700U);
            Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8U;
            ctx.R0 = Read32(ctx.R13, 0U); ctx.R13 += 4U;
            var jump_addr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if ((jump_addr & ~1U) != original_ra) {
                if ((jump_addr & ~1U) - 0x809D0BEU < 0x42U) {
                    throw Recomp.JumpError("sub_809D0BC", 0x809D0F4U, jump_addr);
                } else {
                    Recomp.IndirectJump(ctx, jump_addr);
                }
            }
        }
    }
}
