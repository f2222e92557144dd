/*
 * Picks a byte and passes it to sub_807E5E4, then runs TryActivateArtificialWeatherAbilities and
 * sub_807EAA0 with R0 = 0, R1 = 1, in that fixed order. The byte is the one at offset 0x1C578 from
 * the pointer stored at 0x203B418. If that byte equals 8, DungeonRandInt is called with R0 = 8 and
 * the low byte of its result is used instead. After each call the function stops if unwinding
 * cannot resume at the next instruction. The pushed R14 is popped into R0 for the return jump, so
 * R0 carries no result back.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_807E5AC(RecompContext ctx) {
            uint __n = (ctx.R14 & 0xFFFFFFFE);
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var __r1 = ((uint)(ctx.R13));
                Memory.Write32((uint)(__r1 - 4), ctx.R14);
                ctx.R13 = (uint)((uint)(__r1 - 4));
            }
            ctx.R0 = ((uint)(0x203B418u));
            {
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
            }
            ctx.R1 = ((uint)(0x1C578u));
            {
                var __result = ((uint)(ctx.R0 + ctx.R1));
                ctx.R0 = __result;
                var __r1 = ((uint)(ctx.R0));
                {
                    ctx.R0 = Memory.Read8(__r1, 0xD104D104u);
                }
            }
            {
                // Compare the byte with 8; only an exact match takes the random branch, and any
                // other byte, including 0, is passed on unchanged.
                uint __v = ((uint)(ctx.R0));
                uint __z = 0x8;
                uint __r = (uint)(__v - __z);
                ctx.N = ((int)(__r) < 0);
                ctx.Z = ((uint)(__r) == 0);
                ctx.C = ((uint)(__v) >= (uint)(__z));
                ctx.V = ((int)((__v ^ __z) & (__v ^ __r)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 = 8 is the argument handed to DungeonRandInt.
                ctx.R0 = ((uint)(0x8u));
                {
                    var __z = ((uint)(ctx.R0));
                    ctx.N = ((int)(__z) < 0);
                    ctx.Z = ((uint)(__z) == 0);
                    ctx.R0 = __z;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807E5C3u;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E5C2u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Shifting left and then right by 24 keeps only bits 0–7, so a result of 0x1234
                // becomes 0x34 and sub_807E5E4 receives a byte on this path too.
                ctx.R0 = (uint)(ctx.R0 << 24);
                {
                    var __z = ((uint)(ctx.R0 >> 24));
                    ctx.N = ((int)(__z) < 0);
                    ctx.Z = ((uint)(__z) == 0);
                    ctx.C = ((ctx.R0 & 0x800000) != 0);
                    ctx.R0 = __z;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E5CBu;
            // R0 still holds the chosen byte here, and sub_807E5E4 stores it as its argument.
            Funcs.sub_807E5E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E5CAu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E5CFu;
            Funcs.TryActivateArtificialWeatherAbilities(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E5CEu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // These are the arguments for sub_807EAA0; R0 is overwritten, so the value returned by
            // TryActivateArtificialWeatherAbilities is not used.
            ctx.R0 = 0x0u;
            ctx.R1 = ((uint)(0x1u));
            {
                var __z = ((uint)(ctx.R1));
                ctx.N = ((int)(__z) < 0);
                ctx.Z = ((uint)(__z) == 0);
                ctx.R1 = __z;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E5D7u;
            Funcs.sub_807EAA0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E5D6u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var __addr = ((uint)(ctx.R13));
            {
                ctx.R0 = Memory.Read32(__addr, 0x0u);
            }
            ctx.R13 = (uint)(ctx.R13 + 4);
            uint __target__ = ((uint)(ctx.R0));
            Scheduler.Cycles += CPUTiming.JumpCycles(__target__, (__target__ & 1) != 0);
            if ((__target__ & ~1u) != __n) {
                // Return targets inside this function's 54 bytes starting at 0x807E5AE throw a
                // jump error; other mismatched targets go to IndirectJump.
                if ((__target__ & ~1u) - 0x807E5AEu < 54u) {
                    throw Recomp.JumpError("sub_807E5AC", 0x807E5D8u, __target__);
                }
                Recomp.IndirectJump(ctx, __target__);
            }
        }
    }
}
