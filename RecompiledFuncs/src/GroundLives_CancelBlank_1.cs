/*
 * Scans the 24 records, 496 bytes apart, starting at the address stored at 0x03001b84, and deletes
 * records that fail a check. Each record's halfword at offset 2 must not be -1. Its words at
 * offsets 324 and 328 are added to its words at offsets 20 and 24, and the two sums go into an
 * 8-byte stack buffer. The record's address plus 368 and the buffer address are passed to
 * IsOnscreen_80A675C. When the low byte of the result is zero, the record's index goes to
 * GroundLives_Delete. R4 to R8 are saved on entry and restored, after freeing the buffer, before
 * return.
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
        public static void GroundLives_CancelBlank_1(RecompContext ctx)
        {
            uint __savedReturnTarget = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(3, 3, 3, 0, 1);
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
            ctx.R7 = ctx.R8;
            __sp = ctx.R13;
            Write32(__sp - 4, ctx.R7);
            ctx.R13 = __sp - 4;
            // Reserves the 8-byte buffer below the saved registers. R7 is later set to its
            // address, and each loop pass writes its two sums there.
            ctx.R13 = ctx.R13 - 8;
            // Log is called with R0 = 0 and R1 = the ROM address 0x081180d8. R2 and R3 are passed
            // as the caller left them.
            ctx.R1 = 0x081180d8;
            {
                uint res = 0x00000000;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R0 = res;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                const uint __returnTarget = 0x080a7a0d;
                ctx.R14 = __returnTarget;
                Funcs.Log(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080a7a0c)) return;
            }
            Cycles += 2 + ROMFetch(8, 1, 1, 1, 1);
            // R6 is the record index starting at 0, and R8 keeps -1 for the offset-2 test. R5 = R4
            // + (0xA2 << 1) = R4 + 324 tracks the same record's offset 324.
            ctx.R6 = 0x00000000;
            ctx.R0 = 0x03001b84;
            ctx.R4 = Loads.Word(ctx.R0, 0x42404240);
            ctx.R0 = 0x00000001;
            ctx.R0 = 0 - ctx.R0;
            ctx.R8 = ctx.R0;
            ctx.R1 = 0x000000a2;
            ctx.R1 = ctx.R1 << 1;
            ctx.R5 = ctx.R4 + ctx.R1;
            ctx.R7 = ctx.R13;
            while (true)
            {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = 0x00000002;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xd013d013);
                {
                    uint lhs = ctx.R0; uint rhs = ctx.R8; uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_0;
                    }
                }
                Cycles += 4 + ROMFetch(5, 2, 3, 3, 1);
                // The first sum is the word at offset 324 plus the word at offset 20, stored at
                // buffer+0. The second pairs offsets 328 and 24 into buffer+4. Both additions wrap
                // modulo 2^32.
                ctx.R0 = Loads.Word(ctx.R5, 0x18401840);
                ctx.R1 = Loads.Word(ctx.R4 + 20, 0x90009000);
                {
                    uint res = ctx.R0 + ctx.R1;
                    Write32(ctx.R13, res);
                    ctx.R0 = res;
                }
                ctx.R0 = Loads.Word(ctx.R5 + 4, 0x18401840);
                ctx.R1 = Loads.Word(ctx.R4 + 24, 0x60786078);
                {
                    uint res = ctx.R0 + ctx.R1;
                    Write32(ctx.R7 + 4, res);
                    ctx.R0 = res;
                }
                // IsOnscreen_80A675C receives R0 = record + (0xB8 << 1) = record + 368, and R1 =
                // the buffer.
                ctx.R1 = 0x000000b8;
                ctx.R1 = ctx.R1 << 1;
                {
                    uint lhs = ctx.R4; uint rhs = ctx.R1; uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                ctx.R1 = ctx.R13;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    const uint __returnTarget = 0x080a7a45;
                    ctx.R14 = __returnTarget;
                    Funcs.IsOnscreen_80A675C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080a7a44)) return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts, since shifting left by 24 discards the
                // rest. A result of 0x100 tests as zero and triggers the delete, while 0x01 skips
                // it.
                ctx.R0 = unchecked(ctx.R0 << 24);
                {
                    uint lhs = ctx.R0; uint rhs = 0x00000000; uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_0;
                    }
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding zero copies the index into R0, the argument to GroundLives_Delete.
                    uint lhs = ctx.R6; uint rhs = 0x00000000; uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    const uint __returnTarget = 0x080a7a51;
                    ctx.R14 = __returnTarget;
                    Funcs.GroundLives_Delete(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080a7a50)) return;
                }
            L_0:
                Cycles += ROMFetch(9, 0, 0, 0, 0);
                // The index increment is truncated to a signed 16-bit value, (R6 + 1) << 16 >> 16.
                // Both record pointers advance 496 bytes, so R5 stays at offset 324.
                ctx.R0 = ctx.R6 + 1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R6 = unchecked((uint)((int)ctx.R0 >> 16));
                ctx.R0 = 0x000000f8;
                ctx.R0 = ctx.R0 << 1;
                ctx.R5 = ctx.R5 + ctx.R0;
                ctx.R4 = ctx.R4 + ctx.R0;
                {
                    // Signed-greater-than 23 exits, so indices 0 to 23 are processed and the loop
                    // stops once R6 reaches 24.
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
            Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            // Frees the buffer, then pops R8 through R3, then R4 to R7, then the return address
            // into R0, in reverse push order.
            ctx.R13 = ctx.R13 + 8;
            {
                uint __addr = ctx.R13;
                ctx.R3 = Read32(__addr, 0xbcf0bcf0);
                ctx.R13 = __addr + 4;
            }
            ctx.R8 = ctx.R3;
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
                ctx.R0 = Read32(__addr, 0x00000000);
                ctx.R13 = __addr + 4;
            }
            uint __returnAddress = ctx.R0;
            Cycles += JumpCycles(__returnAddress, (__returnAddress & 1) != 0);
            // One unsigned compare catches a target inside this function's code, from 0x080a79fe
            // up to 121 bytes on, and raises a jump error. Any other mismatch jumps indirectly.
            if ((__returnAddress & ~1u) != __savedReturnTarget)
            {
                {
                    uint __t = __returnAddress & ~1u;
                    if (__t - 0x080a79fe < 122)
                        throw Recomp.JumpError("GroundLives_CancelBlank_1", 0x080a7a6c, __returnAddress);
                }
                Recomp.IndirectJump(ctx, __returnAddress);
            }
        }
    }
}
