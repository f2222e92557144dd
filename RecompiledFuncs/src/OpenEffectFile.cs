/*
 * Fills an 8-byte stack buffer and passes its address on. Depending on the unsigned value of R0,
 * sprintf is called with the buffer in R0, one of two fixed addresses in R1 and the caller's R1 in
 * R2, or the call is skipped. Every path then calls Call_OpenFileAndGetFileDataPtr with the buffer
 * in R0 and 0x9740000 in R1. R0 from that call is kept as the result because the return address is
 * popped into R1.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void OpenEffectFile(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // Reserves the 8 bytes at the new stack pointer that serve as the buffer. They are
            // released again before the return address is popped.
            ctx.R13 = ctx.R13 - 8;
            // The caller's R1 moves to R2 so it becomes the third argument to sprintf, since R1 is
            // about to be loaded with a fixed address.
            ctx.R2 = ctx.R1;
            uint r0 = ctx.R0;
            uint r1 = 1;
            uint diff = r0 - r1;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = r0 >= r1;
            ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
            // This is an unsigned compare with 1, so C is clear only when R0 is 0, and that case
            // skips sprintf entirely.
            if (!ctx.C) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0 = ctx.R0;
                r1 = 3;
                diff = r0 - r1;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = r0 >= r1;
                ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
                bool useSecondFormat = false;
                bool skipFormat = false;
                // Carry clear or Z set means R0 <= 3 unsigned. Neither branch flag is set on this
                // path, so R0 of 1, 2 or 3 takes the 0x80CE77C call. For example, R0 = 2 gives 2 -
                // 3 with C clear.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    r0 = ctx.R0;
                    r1 = 4;
                    diff = r0 - r1;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = r0 >= r1;
                    ctx.V = (int)((r0 ^ r1) & (r0 ^ diff)) < 0;
                    // Only R0 == 4 uses 0x80CE788. Any larger value sets skipFormat and goes
                    // straight to the open call with the buffer as it stands.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        useSecondFormat = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        skipFormat = true;
                    }
                }
                if (!skipFormat && !useSecondFormat) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R1 = 0x80CE77C;
                    // The buffer at the stack pointer goes in R0. R14 gets an odd value, and the
                    // unwind check below reuses it with the low bit cleared.
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800F1DD;
                    Funcs.sprintf(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F1DC)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (useSecondFormat) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R1 = 0x80CE788;
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800F1ED;
                    Funcs.sprintf(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F1EC)) {
                        return;
                    }
                }
            }
            // Every path reaches this point, including R0 of 0 and R0 of 5 or more, which never
            // called sprintf.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R1 = 0x9740000;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800F1F5;
            Funcs.Call_OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F1F4)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 8;
            sp = ctx.R13;
            // Popping into R1 rather than R0 keeps the value returned by
            // Call_OpenFileAndGetFileDataPtr as this method's result.
            ctx.R1 = Memory.Read32(sp, 0x00000000);
            ctx.R13 = sp + 4;
            uint address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & ~1u) != returnAddress) {
                if ((address & ~1u) - 0x800F1C2 < (0x800F204 - 0x800F1C2)) {
                    throw Recomp.JumpError("OpenEffectFile", 0x800F1F8, address);
                }
                Recomp.IndirectJump(ctx, address);
            }
        }
    }
}
