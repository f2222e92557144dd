/*
 * Returns in R0 a byte read through the pointer stored at 0x203B418 at offset 0xE264. It returns 0
 * instead when R0 comes in nonzero and HasHeldItem, called with that R0 and 0x2D in R1, reports a
 * nonzero low byte. Every step charges CPU cycles to Scheduler and services events that are due.
 * The caller's R14 is pushed on entry and popped into R1 for the return jump.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        public static void GetApparentWeather(RecompContext ctx) {
            // Return address with the Thumb bit cleared; the final pop is compared against it to
            // tell a plain return from a jump elsewhere.
            uint __n = (ctx.R14 & 0xFFFFFFFE);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var __r1 = ((uint)(ctx.R13));
                Memory.Write32((uint)(__r1 - 4), ctx.R14);
                ctx.R13 = (uint)((uint)(__r1 - 4));
            }
            {
                // Compare R0 with 0: a zero R0 leaves Z set, which skips the HasHeldItem check
                // below and goes straight to the byte read.
                uint __v = ctx.R0;
                uint __z = 0;
                uint __r = (uint)(__v - __z);
                ctx.Z = __r == 0;
                ctx.C = __v >= __z;
                ctx.V = ((int)((__v ^ __z) & (__v ^ __r)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ((uint)(0x2Du));
                {
                    var __z = ((uint)(ctx.R1));
                    ctx.N = ((int)(__z) < 0);
                    ctx.Z = ((uint)(__z) == 0);
                    ctx.R1 = __z;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address to resume at with bit 0 set; if the call is unwinding and
                // resuming there fails, this function returns at once.
                ctx.R14 = 0x807E58Du;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E58Cu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result survives the shift, so a result of 0x100 tests
                // as zero and takes the read path, while 0x01 tests as nonzero and returns 0.
                ctx.R0 = (uint)(ctx.R0 << 24);
                {
                    uint __v = ctx.R0;
                    uint __z = 0;
                    uint __r = (uint)(__v - __z);
                    ctx.Z = __r == 0;
                    ctx.C = __v >= __z;
                    ctx.V = ((int)((__v ^ __z) & (__v ^ __r)) < 0);
                }
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 2, 2);
                // Load the base pointer stored at 0x203B418, add 0xE264 and read one byte as the
                // result.
                ctx.R0 = ((uint)(0x203B418u));
                {
                    ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
                }
                ctx.R1 = ((uint)(0xE264u));
                {
                    var __r1 = ((uint)(ctx.R0 + ctx.R1));
                    ctx.N = ((int)(__r1) < 0);
                    ctx.Z = ((uint)(__r1) == 0);
                    ctx.C = ((uint)(__r1) < (uint)(ctx.R0));
                    ctx.V = ((int)((ctx.R0 ^ __r1) & (ctx.R1 ^ __r1)) < 0);
                    ctx.R0 = __r1;
                }
                {
                    ctx.R0 = Memory.Read8(ctx.R0, 0x47084708u);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = ((uint)(0x0u));
                {
                    var __z = ((uint)(ctx.R0));
                    ctx.N = ((int)(__z) < 0);
                    ctx.Z = ((uint)(__z) == 0);
                    ctx.R0 = __z;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                var __addr = ((uint)(ctx.R13));
                {
                    ctx.R1 = Memory.Read32(__addr, 0xB418B418u);
                }
                ctx.R13 = (uint)(ctx.R13 + 4);
                uint __target__ = ((uint)(ctx.R1));
                Scheduler.Cycles += CPUTiming.JumpCycles(__target__, (__target__ & 1) != 0);
                if ((__target__ & ~1u) != __n) {
                    // A target inside this function's 42 bytes cannot be entered mid-function and
                    // throws: for example 0x807E590 − 0x807E582 = 0xE, which is below 42. Any
                    // other mismatched target goes to IndirectJump.
                    if ((__target__ & ~1u) - 0x807E582u < 42u) {
                        throw Recomp.JumpError("GetApparentWeather", 0x807E5A2u, __target__);
                    }
                    Recomp.IndirectJump(ctx, __target__);
                }
            }
        }
    }
}
