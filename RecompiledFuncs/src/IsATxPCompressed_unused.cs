/*
 * Checks whether the four bytes at the address in R0 match one of two header patterns, and returns
 * 1 in R0 if they do, otherwise 0. Both patterns start with bytes 65 and 84 and end with 80. The
 * third byte is 52 in the first pattern and 51 in the second. The first pattern is checked byte by
 * byte, and any mismatch in the second, third or fourth byte falls through to a check of the
 * second pattern. If the first byte is not 65, only that one byte is read.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void IsATxPCompressed_unused(RecompContext ctx) {
            var addend = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 4;
            // R1 keeps the header address, because R0 is reused for each byte read and for the
            // result.
            ctx.R1 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R1, 3507933462u);
            {
                var val = ctx.R0;
                var m = 65u;
                var res = val - m;
                ctx.Z = res == 0;
                ctx.C = val >= m;
                ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
            }
            var isCompressed = false;
            // A first byte other than 65 skips both patterns and returns 0.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R1 + 1, 710158932u);
                // The second byte is kept in R2 so that the second check can compare it again
                // without reading it.
                ctx.R2 = ctx.R0;
                // Only Z is updated by this comparison and the next one, because only equality
                // decides these branches.
                ctx.Z = ctx.R2 - 84u == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1 + 2, 3506622722u);
                    ctx.Z = ctx.R0 - 52u == 0;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1 + 3, 3490369546u);
                        {
                            var val = ctx.R0;
                            var m = 80u;
                            var res = val - m;
                            ctx.Z = res == 0;
                            ctx.C = val >= m;
                            ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                        }
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // The bytes 65, 84, 52, 80 match the first pattern.
                            isCompressed = true;
                        }
                    }
                }
                // For the bytes 65, 84, 51, 80, the first chain fails at the third byte because 51
                // is not 52. This second check then matches them.
                if (!isCompressed) {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // The first byte is read from memory again rather than reused from the first
                    // check.
                    ctx.R0 = Memory.Read8(ctx.R1, 3507081481u);
                    {
                        var val = ctx.R0;
                        var m = 65u;
                        var res = val - m;
                        ctx.Z = res == 0;
                        ctx.C = val >= m;
                        ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                    }
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            var val = ctx.R2;
                            var m = 84u;
                            var res = val - m;
                            ctx.Z = res == 0;
                            ctx.C = val >= m;
                            ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                        }
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                            // Here the third byte must be 51, which is the only difference from
                            // the first pattern.
                            ctx.R0 = Memory.Read8(ctx.R1 + 2, 3506753796u);
                            {
                                var val = ctx.R0;
                                var m = 51u;
                                var res = val - m;
                                ctx.Z = res == 0;
                                ctx.C = val >= m;
                                ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                            }
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R1 + 3, 3506557185u);
                                {
                                    var val = ctx.R0;
                                    var m = 80u;
                                    var res = val - m;
                                    ctx.Z = res == 0;
                                    ctx.C = val >= m;
                                    ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                                }
                                if (!ctx.Z)
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                else
                                    isCompressed = true;
                            }
                        }
                    }
                }
                // A match from either pattern returns 1.
                if (isCompressed) {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        var res = 1u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.R0 = res;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Every mismatch path ends here with 0, including a first byte other than 65.
            if (!isCompressed) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                var res = 0u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R0 = res;
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var tmp1 = ctx.R13;
            // The return address is popped into R1, so the result in R0 is kept.
            ctx.R1 = Memory.Read32(tmp1, 0u);
            ctx.R13 = tmp1 + 4;
            {
                var target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != addend) {
                    if ((target & ~1u) >= 0x0800B296 && (target & ~1u) <= 0x0800B2D1)
                        throw Recomp.JumpError("IsATxPCompressed_unused", 0x0800B2D0, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
