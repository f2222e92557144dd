/*
 * Compares two byte strings, at R0 and R1, for at most R2 bytes, with letters folded to one case.
 * It returns 1 in R0 if they differ and 0 otherwise. Each byte from 65 through 90 (ASCII upper
 * case) has 32 added before the comparison, so 'A' and 'a' compare equal. The scan stops at the
 * first differing pair, at a shared zero terminator, or when the limit is reached; the last two
 * cases return 0. R4 to R6 hold the pointers and the limit during the loop and are saved and
 * restored around it.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void StrsDifferent_IgnoreCase(RecompContext ctx) {
            var addend = ctx.R14 & ~1u;
            Cycles += ROMFetch(5, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            Memory.Write32(tmp - 16, ctx.R4);
            Memory.Write32(tmp - 12, ctx.R5);
            Memory.Write32(tmp - 8, ctx.R6);
            Memory.Write32(tmp - 4, ctx.R14);
            Cycles -= SequentialSaving(tmp - 16, 4);
            ctx.R13 = tmp - 16;
            // R6 gets the first string, R5 the second string and R4 the byte limit. R2 becomes the
            // index i, starting at 0.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.R2 = 0x0;
            {
                var val = ctx.R2;
                var m = ctx.R4;
                var res = val - m;
                ctx.N = (int)res < 0;
                ctx.C = val >= m;
                ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
            }
            var different = false;
            // The test is signed, so a limit of zero or less returns 0 without reading either
            // string.
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    Cycles += 2 + ROMFetch(6, 0, 2, 0, 2);
                    // Events are checked on every iteration, so scheduled events still run during
                    // a long comparison.
                    if (Cycles >= NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R6 + ctx.R2;
                    ctx.R1 = Memory.Read8(ctx.R0, 2013493251u);
                    ctx.R0 = ctx.R5 + ctx.R2;
                    ctx.R3 = Memory.Read8(ctx.R0, 943798337u);
                    ctx.R0 = ctx.R1;
                    // Subtract 65, keep the low byte, then compare unsigned with 25, so only bytes
                    // 65 to 90 land in 0..25. Byte 64 wraps to 255 and stays unchanged, while byte
                    // 65 gives 0 and becomes 97.
                    ctx.R0 -= 65;
                    ctx.R0 <<= 24;
                    ctx.R0 >>= 24;
                    {
                        var val = ctx.R0;
                        var m = 0x19u;
                        var res = val - m;
                        ctx.Z = res == 0;
                        ctx.C = val >= m;
                    }
                    if (ctx.C && !ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1;
                        // Adding 32 and masking to one byte turns an upper-case letter into its
                        // lower-case form.
                        ctx.R0 += 32;
                        ctx.R0 <<= 24;
                        ctx.R1 = ctx.R0 >> 24;
                    }
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    // The second string's byte is folded the same way, so both sides are compared
                    // in the same case.
                    ctx.R0 = ctx.R3;
                    ctx.R0 -= 65;
                    ctx.R0 <<= 24;
                    ctx.R0 >>= 24;
                    {
                        var val = ctx.R0;
                        var m = 0x19u;
                        var res = val - m;
                        ctx.Z = res == 0;
                        ctx.C = val >= m;
                    }
                    if (ctx.C && !ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R3;
                        ctx.R0 += 32;
                        ctx.R0 <<= 24;
                        ctx.R3 = ctx.R0 >> 24;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        var val = ctx.R1;
                        var m = ctx.R3;
                        var res = val - m;
                        ctx.Z = res == 0;
                        ctx.C = val >= m;
                        ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                    }
                    // The first pair of folded bytes that differ ends the loop with R0 = 1. Which
                    // string is greater is not reported.
                    if (!ctx.Z) {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            var res = 1u;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.R0 = res;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        different = true;
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        var val = ctx.R1;
                        var m = 0x0u;
                        var res = val - m;
                        ctx.Z = res == 0;
                        ctx.C = val >= m;
                        ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                    }
                    // The bytes are equal at this point, so a zero in the first string means both
                    // strings ended together and they count as equal.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Advances the index. The signed test against the limit ends the loop once i
                    // reaches it, so a limit of 3 compares at most bytes 0, 1 and 2.
                    ctx.R2 += 1;
                    {
                        var val = ctx.R2;
                        var m = ctx.R4;
                        var res = val - m;
                        ctx.N = (int)res < 0;
                        ctx.C = val >= m;
                        ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                    }
                    if (ctx.N == ctx.V)
                        break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Every path that found no difference returns 0.
            if (!different) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                var res = 0u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R0 = res;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var tmp1 = ctx.R13;
            // Restores R4 to R6 from the three words pushed at entry. It then pops the return
            // address into R1, so R0 keeps the result.
            ctx.R4 = Memory.Read32(tmp1, 1191724808u);
            ctx.R5 = Memory.Read32(tmp1 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(tmp1 + 8, 1191724808u);
            Cycles -= SequentialSaving(tmp1, 3);
            ctx.R13 = tmp1 + 12;
            var tmp2 = ctx.R13;
            ctx.R1 = Memory.Read32(tmp2, 3039868208u);
            ctx.R13 = tmp2 + 4;
            {
                var target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != addend) {
                    if ((target & ~1u) >= 0x0800B2D6 && (target & ~1u) <= 0x0800B32B)
                        throw Recomp.JumpError("StrsDifferent_IgnoreCase", 0x0800B32A, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
