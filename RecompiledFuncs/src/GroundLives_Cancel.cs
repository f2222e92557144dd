/*
 * Finds records in a table and deletes each one that matches two keys. The table holds 24 records,
 * 496 bytes apart, starting at the address stored in the word at 0x03001b84. The first argument's
 * low halfword is sign-extended and must equal the signed halfword at offset 4. The second
 * argument's low byte is sign-extended and must equal the signed byte at offset 6, unless it is
 * negative, in which case any byte matches. Records whose halfword at offset 2 is -1 are skipped.
 * Log is called once before the scan, each match's index goes to GroundLives_Delete, and R4 to R8
 * are restored before return.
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
        public static void GroundLives_Cancel(RecompContext ctx)
        {
            // Return address with the Thumb bit cleared. The epilogue compares the popped address
            // with it to choose between a plain return and an indirect jump.
            uint __savedReturnTarget = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(8, 3, 3, 0, 1);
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
            // R8 cannot be pushed directly, so it is copied through R7 into its own word below the
            // first five. The epilogue pops it first.
            ctx.R7 = ctx.R8;
            __sp = ctx.R13;
            Write32(__sp - 4, ctx.R7);
            ctx.R13 = __sp - 4;
            // Shifting left and then arithmetically right sign-extends the value. A first argument
            // of 0x0001FFFE gives R7 = -2, and a second argument of 0x80 gives R5 = -128.
            ctx.R0 = unchecked(ctx.R0 << 16);
            ctx.R7 = unchecked((uint)((int)ctx.R0 >> 16));
            ctx.R1 = unchecked(ctx.R1 << 24);
            ctx.R5 = unchecked((uint)((int)ctx.R1 >> 24));
            // Log receives R0 = 0, R1 = the ROM address 0x081180bc, R2 = the halfword key and R3 =
            // the byte key.
            ctx.R1 = 0x081180bc;
            ctx.R0 = 0x00000000;
            ctx.R2 = ctx.R7;
            {
                uint res = ctx.R5 + ctx.R0;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ res) & (ctx.R0 ^ res)) < 0;
                ctx.R3 = res;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                const uint __returnTarget = 0x080a79a3;
                ctx.R14 = __returnTarget;
                Funcs.Log(ctx);
                // If the runtime is unwinding and cannot resume after this call, the function
                // returns at once and skips the register and stack restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080a79a2)) return;
            }
            Cycles += 2 + ROMFetch(6, 1, 1, 1, 1);
            ctx.R1 = 0x00000000;
            ctx.R0 = 0x03001b84;
            ctx.R4 = Loads.Word(ctx.R0, 0x42404240);
            // R8 holds -1 (0 - 1) for the whole loop. A record whose signed halfword at offset 2
            // equals it is skipped without further checks.
            ctx.R0 = 0x00000001;
            ctx.R0 = 0 - ctx.R0;
            ctx.R8 = ctx.R0;
            // R6 carries the next index in its upper halfword: 0x80 << 9 = 0x10000 means index 1.
            // R1 is rebuilt from R6 after every record, so R1 need not survive the delete call.
            ctx.R6 = 0x00000080;
            ctx.R6 = ctx.R6 << 9;
            while (true)
            {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = 0x00000002;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xd00cd00c);
                {
                    uint lhs = ctx.R0; uint rhs = ctx.R8; uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_0;
                    }
                }
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0x00000004;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xd108d108);
                {
                    uint lhs = ctx.R0; uint rhs = ctx.R7; uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_0;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // Subtracting zero and testing N != V is a signed less-than. A negative byte
                    // key such as -1 jumps straight to the delete and ignores the byte at offset
                    // 6.
                    uint lhs = ctx.R5; uint rhs = 0x00000000; uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_1;
                    }
                }
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = 0x00000006;
                ctx.R0 = unchecked((uint)(sbyte)Read8(ctx.R4 + ctx.R0, 0xd102d102));
                {
                    uint lhs = ctx.R0; uint rhs = ctx.R5; uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_0;
                    }
                }
            L_1:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint lhs = ctx.R1; uint rhs = 0x00000000; uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    const uint __returnTarget = 0x080a79d5;
                    ctx.R14 = __returnTarget;
                    Funcs.GroundLives_Delete(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080a79d4)) return;
                }
            L_0:
                Cycles += ROMFetch(10, 0, 0, 0, 0);
                // R1 = old R6 >> 16 becomes the next index while R6 gains 0x10000. After record 0
                // this gives R1 = 1 and R6 = 0x20000, and R4 moves on by 0xF8 << 1 = 496 bytes.
                ctx.R0 = ctx.R6;
                ctx.R1 = 0x00000080;
                ctx.R1 = ctx.R1 << 9;
                ctx.R6 = ctx.R6 + ctx.R1;
                ctx.R1 = unchecked((uint)((int)ctx.R0 >> 16));
                ctx.R2 = 0x000000f8;
                ctx.R2 = ctx.R2 << 1;
                ctx.R4 = ctx.R4 + ctx.R2;
                {
                    // The loop exits when the index is signed-greater than 23 (Z clear and N equal
                    // to V). Records 0 to 23 are visited, and R1 = 24 ends the loop.
                    uint lhs = ctx.R1; uint rhs = 0x00000017; uint res = lhs - rhs;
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
            Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            {
                // Pops in reverse push order: R8 through R3, then R4 to R7, then the saved link
                // register into R0, which overwrites any value left in R0.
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
            // A mismatch whose target lies within this function's own code, from 0x080a798a up to
            // 113 bytes on, raises a jump error. The unsigned subtraction wraps lower addresses to
            // large values, so one compare covers both bounds. Any other mismatch goes through
            // IndirectJump.
            if ((__returnAddress & ~1u) != __savedReturnTarget)
            {
                {
                    uint __t = __returnAddress & ~1u;
                    if (__t - 0x080a798a < 114)
                        throw Recomp.JumpError("GroundLives_Cancel", 0x080a79f0, __returnAddress);
                }
                Recomp.IndirectJump(ctx, __returnAddress);
            }
        }
    }
}
