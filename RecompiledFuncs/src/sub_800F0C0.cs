/*
 * Compares R1 with words in a table reached through the pointer stored at 0x203B0D4 and returns 0,
 * 1 or -3 in R0. When R0 is 3, the word at offset 0 is checked and a match returns 0. For any
 * other R0, the word at offset 8 is checked and a match returns 1. A mismatch in either test
 * returns 0 - 3, which is 0xFFFFFFFD. The flags resultSet and checkSecond route control between
 * the blocks: a mismatch in the first test clears checkSecond, so the offset 8 test is not run and
 * the method falls straight to -3.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800F0C0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // Only Z is taken from this subtraction, and it is set exactly when R0 is 3.
            uint r0 = ctx.R0 - 3;
            ctx.Z = r0 == 0;
            bool resultSet = false;
            bool checkSecond = true;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 0x203B0D4;
                // This is a double load: first the pointer held at 0x203B0D4, then the word that
                // pointer addresses.
                ctx.R0 = Loads.Word(ctx.R0, 0x42884288);
                ctx.R0 = Loads.Word(ctx.R0, 0xD10DD10D);
                r0 = ctx.R0;
                uint r1 = ctx.R1;
                uint diff = r0 - r1;
                ctx.Z = diff == 0;
                ctx.C = r0 >= r1;
                ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
                // On a mismatch, checkSecond is cleared, so an R0 of 3 never reaches the offset 8
                // test.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    checkSecond = false;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    r0 = 0;
                    ctx.N = (int)r0 < 0;
                    ctx.Z = r0 == 0;
                    ctx.R0 = r0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resultSet = true;
                }
            }
            if (!resultSet && checkSecond) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 0x203B0D4;
                ctx.R0 = Loads.Word(ctx.R0, 0x42884288);
                // Same pointer as above, but the word 8 bytes further on.
                ctx.R0 = Loads.Word(ctx.R0 + 8, 0xD104D104);
                r0 = ctx.R0;
                uint r1 = ctx.R1;
                uint diff = r0 - r1;
                ctx.Z = diff == 0;
                ctx.C = r0 >= r1;
                ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    r0 = 1;
                    ctx.N = (int)r0 < 0;
                    ctx.Z = r0 == 0;
                    ctx.R0 = r0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resultSet = true;
                }
            }
            // This block is reached on any mismatch, whichever test ran.
            if (!resultSet) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 3;
                r0 = ctx.R0;
                uint r1 = 0;
                // The reverse subtraction 0 - 3 produces the return value, which wraps to
                // 0xFFFFFFFD, and sets all four flags as a subtract would.
                uint diff = r1 - r0;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = r1 >= r0;
                ctx.V = (int)((r1 ^ r0) & (r1 ^ diff)) < 0;
                ctx.R0 = diff;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            // The return address is popped into R1, leaving the result in R0.
            ctx.R1 = Memory.Read32(sp, 0xB500B500);
            ctx.R13 = sp + 4;
            uint address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & ~1u) != returnAddress) {
                if ((address & ~1u) - 0x800F0C2 < (0x800F0F4 - 0x800F0C2)) {
                    throw Recomp.JumpError("sub_800F0C0", 0x800F0F2, address);
                }
                Recomp.IndirectJump(ctx, address);
            }
        }
    }
}
