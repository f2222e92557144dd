/*
 * Recomputes the halfword at offset 318 of each of the 24 records, 496 bytes apart, in the table
 * whose address is stored at 0x03001b84. Records whose halfword at offset 2 is -1 keep their old
 * value. If bit 0x800 of the word at offset 284 is clear, the halfword becomes 0xFFFF. Otherwise
 * FindGroundEvent is called with 0x20 and the addresses of offsets 324 and 332, and the low 16
 * bits of its R0 are stored. Only R4 to R7 are saved, as R8 is never written.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GroundLives_CancelBlank_2(RecompContext ctx)
        {
            uint __savedReturnTarget = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(3, 2, 1, 1, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            uint __a = __sp - 20;
            Write32(__a, ctx.R4);
            Write32(__a + 4, ctx.R5);
            Write32(__a + 8, ctx.R6);
            Write32(__a + 12, ctx.R7);
            Write32(__a + 16, ctx.R14);
            Cycles -= SequentialSaving(__a, 5);
            ctx.R13 = __sp - 20;
            // Log is called with R0 = 0 and R1 = 0x081180d8, with R2 and R3 as received.
            ctx.R1 = 0x081180d8;
            {
                uint res = 0x00000000;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R0 = res;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                const uint __returnTarget = 0x080a7a83;
                ctx.R14 = __returnTarget;
                Funcs.Log(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080a7a82)) return;
            }
            Cycles += 2 + ROMFetch(6, 1, 1, 1, 1);
            // R6 is the index, and R7 holds -1 for the offset-2 test. R5 = R4 + (0x9F << 1) = R4 +
            // 318 is the halfword to rewrite.
            ctx.R6 = 0x00000000;
            ctx.R0 = 0x03001b84;
            ctx.R4 = Loads.Word(ctx.R0, 0x427f427f);
            ctx.R7 = 0x00000001;
            ctx.R7 = 0 - ctx.R7;
            ctx.R0 = 0x0000009f;
            ctx.R0 = ctx.R0 << 1;
            ctx.R5 = ctx.R4 + ctx.R0;
            while (true)
            {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = 0x00000002;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xd018d018);
                {
                    uint lhs = ctx.R0; uint rhs = ctx.R7; uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    // Jumping to L_1 bypasses the store at L_0, so the record keeps its old
                    // halfword.
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_1;
                    }
                }
                Cycles += 1 + ROMFetch(7, 0, 1, 0, 1);
                // 0x8E << 1 = 284 and 0x80 << 4 = 0x800. A word of 0x0801 at offset 284 reaches
                // the call, while 0x07FF gets 0xFFFF.
                ctx.R1 = 0x0000008e;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0x01090109);
                ctx.R1 = 0x00000080;
                ctx.R1 = ctx.R1 << 4;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0; uint rhs = 0x00000000; uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 0x0000ffff;
                        goto L_0;
                    }
                }
                Cycles += ROMFetch(8, 0, 0, 0, 0);
                // Sets up the call arguments: R1 = record + 324, R2 = record + 332 (324 + 8), and
                // R0 = 0x20.
                ctx.R0 = 0x000000a2;
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = ctx.R4 + ctx.R0;
                ctx.R0 = ctx.R0 + 8;
                {
                    uint lhs = ctx.R4; uint rhs = ctx.R0; uint res = lhs + rhs;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R2 = res;
                }
                {
                    uint res = 0x00000020;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    const uint __returnTarget = 0x080a7abd;
                    ctx.R14 = __returnTarget;
                    Funcs.FindGroundEvent(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080a7abc)) return;
                }
                // The call's R0 flows into L_0, where only its low 16 bits are stored at R5.
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0;
            L_0:
                Cycles += ROMFetch(0, 1, 0, 0, 0);
                Write16(ctx.R5, (ushort)ctx.R0);
            L_1:
                Cycles += ROMFetch(9, 0, 0, 0, 0);
                // Increments the index as a signed 16-bit value and moves R4 and R5 on by 496
                // bytes, which keeps R5 at offset 318 of the next record.
                ctx.R0 = ctx.R6 + 1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R6 = unchecked((uint)((int)ctx.R0 >> 16));
                ctx.R1 = 0x000000f8;
                ctx.R1 = ctx.R1 << 1;
                ctx.R5 = ctx.R5 + ctx.R1;
                ctx.R4 = ctx.R4 + ctx.R1;
                {
                    // The loop exits once the index is signed-greater than 23, after records 0 to
                    // 23.
                    uint lhs = ctx.R6; uint rhs = 0x00000017; uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint __addr = ctx.R13;
                ctx.R4 = Read32(__addr + 0, 0x47004700);
                ctx.R5 = Read32(__addr + 4, 0x47004700);
                ctx.R6 = Read32(__addr + 8, 0x47004700);
                ctx.R7 = Read32(__addr + 12, 0x47004700);
                Cycles -= SequentialSaving(__addr, 4);
                ctx.R13 = __addr + 16;
            }
            {
                uint __addr = ctx.R13;
                // The return address is popped into R0, replacing any value left there by the last
                // loop pass.
                ctx.R0 = Read32(__addr, 0xffffffff);
                ctx.R13 = __addr + 4;
            }
            uint __returnAddress = ctx.R0;
            Cycles += JumpCycles(__returnAddress, (__returnAddress & 1) != 0);
            // One unsigned compare catches targets from 0x080a7a7a up to 109 bytes on, within this
            // function's own code, and raises a jump error. Other mismatches go through
            // IndirectJump.
            if ((__returnAddress & ~1u) != __savedReturnTarget)
            {
                {
                    uint __t = __returnAddress & ~1u;
                    if (__t - 0x080a7a7a < 110)
                        throw Recomp.JumpError("GroundLives_CancelBlank_2", 0x080a7ae2, __returnAddress);
                }
                Recomp.IndirectJump(ctx, __returnAddress);
            }
        }
    }
}
