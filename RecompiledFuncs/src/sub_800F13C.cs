/*
 * Treats the pointer stored at 0x203B0D4 as the base of 8-byte entries indexed by R0. If the word
 * at offset 4 of the chosen entry is zero, it copies the word at offset 4 from the caller's R2
 * into offset 0 of that entry. If the word is nonzero, nothing is written.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800F13C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R1 = 0x203B0D4;
            ctx.R3 = Loads.Word(ctx.R1, 0x1D181D18);
            // Worked example: R0 = 2 gives R1 = 16, so the test reads base + 20 and any write goes
            // to base + 16.
            ctx.R1 = ctx.R0 << 3;
            ctx.R0 = ctx.R3 + 4;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 0xD102D102);
            uint r0 = ctx.R0;
            uint r1 = 0;
            uint diff = r0 - r1;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = r0 >= r1;
            ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 1, 1);
                uint r3 = ctx.R3;
                r1 = ctx.R1;
                // R1 becomes the address of the entry's first word. The flags from this add are
                // not read afterwards in this method.
                uint sum = r3 + r1;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < r3;
                ctx.V = (int)((r3 ^ sum) & (r1 ^ sum)) < 0;
                ctx.R1 = sum;
                // R2 is not set in this method, so the caller must pass an address in it.
                ctx.R0 = Loads.Word(ctx.R2 + 4, 0xBC01BC01);
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            // The return address is popped into R0, so R0 on return holds that address rather than
            // any loaded value.
            ctx.R0 = Memory.Read32(sp, 0xB0D4B0D4);
            ctx.R13 = sp + 4;
            uint address = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & ~1u) != returnAddress) {
                if ((address & ~1u) - 0x800F13E < (0x800F15C - 0x800F13E)) {
                    throw Recomp.JumpError("sub_800F13C", 0x800F156, address);
                }
                Recomp.IndirectJump(ctx, address);
            }
        }
    }
}
