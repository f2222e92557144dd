/*
 * Checks R1 against a table reached through the pointer at 0x203B0D4 and returns 0, 1, -1 or -2 in
 * R0. When R0 is 3, it tests the words at offsets 0 and 4; otherwise it tests offsets 8 and 0xC.
 * If R1 matches the first word, the result is -2. Otherwise, a nonzero second word gives -1.
 * Failing both, the result is 0 for R0 == 3 and 1 for any other R0. The integer next picks the
 * block that runs and is only ever raised, so the if blocks in sequence run at most once each, in
 * order.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800F0F4(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            uint r0 = ctx.R0 - 3;
            ctx.Z = r0 == 0;
            // The states are: 0 tests offset 8, 1 produces -2, 2 tests offset 0xC, 3 produces -1,
            // and 4 means R0 already holds the result.
            int next;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                next = 0;
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 0x203B0D4;
                // R2 keeps the table pointer so later reads can index from it. State 2 is
                // reachable only from state 0, which reloads R2 first.
                ctx.R2 = Loads.Word(ctx.R0, 0x42884288);
                ctx.R0 = Loads.Word(ctx.R2, 0xD00CD00C);
                r0 = ctx.R0 - ctx.R1;
                ctx.Z = r0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    next = 1;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Worked example: R0 = 3, R1 differs from the word at offset 0, and the word
                    // at offset 4 is 5. Then next becomes 3 and R0 ends as 0xFFFFFFFF.
                    ctx.R0 = Loads.Word(ctx.R2 + 4, 0xD113D113);
                    r0 = ctx.R0;
                    uint r1 = 0;
                    uint diff = r0 - r1;
                    ctx.Z = diff == 0;
                    ctx.C = r0 >= r1;
                    ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        next = 3;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        r0 = 0;
                        ctx.N = (int)r0 < 0;
                        ctx.Z = r0 == 0;
                        ctx.R0 = r0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        next = 4;
                    }
                }
            }
            if (next == 0) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 0x203B0D4;
                ctx.R2 = Loads.Word(ctx.R0, 0x42884288);
                ctx.R0 = Loads.Word(ctx.R2 + 8, 0xD104D104);
                r0 = ctx.R0 - ctx.R1;
                ctx.Z = r0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    next = 2;
                } else {
                    // A match at offset 8 shares the -2 block with a match at offset 0.
                    next = 1;
                }
            }
            if (next == 1) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2;
                r0 = ctx.R0;
                uint r1 = 0;
                // 0 - 2 wraps to 0xFFFFFFFE.
                uint diff = r1 - r0;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = r1 >= r0;
                ctx.V = (int)((r1 ^ r0) & (r1 ^ diff)) < 0;
                ctx.R0 = diff;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                next = 4;
            }
            if (next == 2) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R2 + 0xC, 0xD101D101);
                r0 = ctx.R0;
                uint r1 = 0;
                uint diff = r0 - r1;
                ctx.Z = diff == 0;
                ctx.C = r0 >= r1;
                ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
                // A nonzero word at offset 0xC gives -1. A zero word leaves R0 = 1 and skips the
                // -1 block.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    next = 3;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    r0 = 1;
                    ctx.N = (int)r0 < 0;
                    ctx.Z = r0 == 0;
                    ctx.R0 = r0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    next = 4;
                }
            }
            if (next == 3) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                r0 = ctx.R0;
                uint r1 = 0;
                // 0 - 1 wraps to 0xFFFFFFFF.
                uint diff = r1 - r0;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = r1 >= r0;
                ctx.V = (int)((r1 ^ r0) & (r1 ^ diff)) < 0;
                ctx.R0 = diff;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            // R0 is left as the result because the return address is popped into R1.
            ctx.R1 = Memory.Read32(sp, 0x00000000);
            ctx.R13 = sp + 4;
            uint address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & ~1u) != returnAddress) {
                if ((address & ~1u) - 0x800F0F6 < (0x800F13A - 0x800F0F6)) {
                    throw Recomp.JumpError("sub_800F0F4", 0x800F138, address);
                }
                Recomp.IndirectJump(ctx, address);
            }
        }
    }
}
