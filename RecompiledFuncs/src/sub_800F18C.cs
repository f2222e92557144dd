/*
 * Returns in R0 the address of the 8-byte entry with index R0 in the table at the pointer stored
 * in 0x203B0D4. It is a leaf: it pushes nothing and returns straight through R14.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800F18C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 0x203B0D4;
            // Worked example: index 3 gives an offset of 24, so R0 ends as base + 24.
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = Loads.Word(ctx.R1, 0x1C081C08);
            ctx.R1 = ctx.R1 + ctx.R0;
            uint r1 = ctx.R1;
            uint r0 = 0;
            // Adding zero only sets the flags. N and Z follow the entry address, while C and V
            // come out clear.
            uint sum = r1 + r0;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < r1;
            ctx.V = (int)((r1 ^ sum) & (r0 ^ sum)) < 0;
            ctx.R0 = sum;
            uint address = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & ~1u) != returnAddress) {
                if ((address & ~1u) - 0x800F18E < (0x800F19C - 0x800F18E)) {
                    throw Recomp.JumpError("sub_800F18C", 0x800F196, address);
                }
                Recomp.IndirectJump(ctx, address);
            }
        }
    }
}
