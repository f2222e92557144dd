/*
 * Reports whether the entry with index R0 in the 8-byte table at the pointer stored in 0x203B0D4
 * has a nonzero word at offset 4. It returns 1 if so and 0 if not.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800F19C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R1 = 0x203B0D4;
            ctx.R1 = Loads.Word(ctx.R1, 0x31043104);
            // Worked example: index 1 reads base + 4 + 8, which is the word at base + 12.
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + 4;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R1, 0xD004D004);
            uint r0 = ctx.R0;
            uint r1 = 0;
            uint diff = r0 - r1;
            ctx.Z = diff == 0;
            ctx.C = r0 >= r1;
            ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
            // Both paths load a constant into R0 and set N and Z from it, but they charge
            // different fetch cycles for the branch taken.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                r0 = 0;
                ctx.N = (int)r0 < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0 = 1;
                ctx.N = (int)r0 < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            // Popping into R1 leaves the 0 or 1 in R0 for the caller.
            ctx.R1 = Memory.Read32(sp, 0x00000000);
            ctx.R13 = sp + 4;
            uint address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & ~1u) != returnAddress) {
                if ((address & ~1u) - 0x800F19E < (0x800F1BE - 0x800F19E)) {
                    throw Recomp.JumpError("sub_800F19C", 0x800F1BC, address);
                }
                Recomp.IndirectJump(ctx, address);
            }
        }
    }
}
