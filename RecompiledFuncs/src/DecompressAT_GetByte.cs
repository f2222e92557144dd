/*
 * Reads the byte at a signed byte index from a source buffer whose base pointer DecompressAT_Init
 * stores at 0x202D4AC. It loads the 32-bit word that holds the byte. It then uses the index's low
 * two bits to shift the wanted byte to the top of the register and back down. The byte comes back
 * zero-extended in R0, with byte k taken from bits 8k to 8k+7 of the word.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void DecompressAT_GetByte(RecompContext ctx) {
            var addend = ctx.R14 & ~1u;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 4;
            ctx.R2 = ctx.R0;
            {
                var val = ctx.R2;
                var m = 0u;
                var res = val - m;
                ctx.N = (int)res < 0;
                ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
            }
            // N equal to V means the index is zero or positive. A negative index first gets 3
            // added, so the division by 4 rounds toward zero: -1 becomes 2, which then shifts to
            // 0.
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 + 3;
            }
            Cycles += 3 + ROMFetch(6, 1, 2, 1, 2);
            // The arithmetic shift keeps the sign. Index 9 gives word 2, which is read from base +
            // 8.
            ctx.R0 = (uint)((int)ctx.R0 >> 2);
            ctx.R1 = 0x202D4ACu;
            ctx.R1 = Loads.Word(ctx.R1, 406853696u);
            ctx.R0 <<= 2;
            ctx.R0 += ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 1074872337u);
            ctx.R1 = 0x3;
            // R1 = index & 3 picks the byte within the word. A negative index uses its
            // two's-complement bits, so -1 selects byte 3.
            ctx.R1 &= ctx.R2;
            {
                var val = ctx.R1;
                var m = 0x1u;
                var res = val - m;
                ctx.Z = res == 0;
                ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
            }
            // 0: shift right by 16, then left by 24; 1: shift left by 24; 2: neither
            var path = 1;
            // For byte 1, the right shift by 8 moves it to the low byte. Path stays 1, so the left
            // shift by 24 and the final right shift by 24 isolate it.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 >>= 8;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    var val = ctx.R1;
                    var m = 0x1u;
                    var res = val - m;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                }
                // Z is already clear at this point, so the test passes only when R1 is 0. Byte 0
                // needs just the left shift by 24.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        var val = ctx.R1;
                        var m = 0x2u;
                        var res = val - m;
                        ctx.Z = res == 0;
                        ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                    }
                    // Byte 2 takes path 0. For example, the word 0xAABBCCDD becomes 0xAABB, then
                    // 0xBB000000, then 0xBB.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        path = 0;
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            var val = ctx.R1;
                            var m = 0x3u;
                            var res = val - m;
                            ctx.Z = res == 0;
                            ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
                        }
                        // Byte 3 already sits in the top eight bits, so path 2 skips both earlier
                        // shifts.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            path = 2;
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            if (path == 0) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 >>= 16;
            }
            if (path <= 1) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 <<= 24;
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            {
                // The last right shift by 24 leaves the selected byte in the range 0..255. It sets
                // C from bit 23, the last bit shifted out.
                var res = ctx.R0 >> 24;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = res;
            }
            var tmp2 = ctx.R13;
            // The return address is popped into R1, which keeps the byte in R0.
            ctx.R1 = Memory.Read32(tmp2, 0u);
            ctx.R13 = tmp2 + 4;
            {
                var target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != addend) {
                    if ((target & ~1u) >= 0x0800B1E2 && (target & ~1u) <= 0x0800B21D)
                        throw Recomp.JumpError("DecompressAT_GetByte", 0x0800B21C, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
