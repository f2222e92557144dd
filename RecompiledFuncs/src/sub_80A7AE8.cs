/*
 * Returns in R0 the index of a record in the 24-record table, 496 bytes per record, whose address
 * is stored at 0x03001b84. The low halfword of R0 is written to a 4-byte stack slot, and the
 * slot's address is passed to sub_80A7B94. The signed halfword left in that slot afterwards
 * becomes the key. A key of -1 returns -1 at once. Otherwise the function returns the index of the
 * first record whose signed halfword at offset 2 equals the key, or -1 when none of the 24 records
 * match.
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
        public static void sub_80A7AE8(RecompContext ctx)
        {
            uint __savedReturnTarget = ctx.R14 & ~1u;
            Cycles += ROMFetch(3, 2, 2, 0, 0);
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
            // Reserves a 4-byte slot. Only its low halfword is written here, and sub_80A7B94
            // receives its address in R0.
            ctx.R13 = ctx.R13 - 4;
            ctx.R1 = ctx.R13;
            Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                const uint __returnTarget = 0x080a7af7;
                ctx.R14 = __returnTarget;
                Funcs.sub_80A7B94(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080a7af6)) return;
            }
            Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R1 = 0x00000000;
            // Rereads the slot after the call with sign extension, so whatever sub_80A7B94 stored
            // there becomes the key. A stored 0xFFFF reads as -1 and skips the search.
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x42404240);
            ctx.R0 = 0x00000001;
            ctx.R0 = 0 - ctx.R0;
            {
                uint lhs = ctx.R2; uint rhs = ctx.R0; uint res = lhs - rhs;
                ctx.Z = res == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_2;
                }
            }
            Cycles += 2 + ROMFetch(7, 1, 1, 1, 1);
            // R3 is the index starting at 0, R1 walks the records, and R4 holds the key. R2
            // carries the next index in its upper halfword, starting at 0x10000. R6 = 0x10000 and
            // R5 = 0xF8 << 1 = 496 are the two step sizes.
            ctx.R3 = 0x00000000;
            ctx.R0 = 0x03001b84;
            ctx.R1 = Loads.Word(ctx.R0, 0x22802280);
            ctx.R4 = ctx.R2;
            ctx.R2 = 0x00000080;
            ctx.R2 = ctx.R2 << 9;
            ctx.R6 = ctx.R2;
            ctx.R5 = 0x000000f8;
            ctx.R5 = ctx.R5 << 1;
            while (true)
            {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                ctx.R7 = 0x00000002;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 0xd104d104);
                {
                    uint lhs = ctx.R0; uint rhs = ctx.R4; uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_0;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // A match copies the index into R0 and jumps past the -1 result straight to
                    // the epilogue.
                    uint lhs = ctx.R3; uint rhs = 0x00000000; uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_1;
            L_0:
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                // R3 = old R2 >> 16 becomes the next index while R2 gains 0x10000. After record 0
                // this gives R3 = 1 and R2 = 0x20000.
                ctx.R0 = ctx.R2;
                ctx.R2 = ctx.R2 + ctx.R6;
                ctx.R3 = unchecked((uint)((int)ctx.R0 >> 16));
                ctx.R1 = ctx.R1 + ctx.R5;
                {
                    // Signed-greater-than 23 breaks into L_2, so the result is -1 after records 0
                    // to 23 all fail to match.
                    uint lhs = ctx.R3; uint rhs = 0x00000017; uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
        L_2:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x00000001;
            {
                // 0 - 1 gives R0 = 0xFFFFFFFF, the not-found result, with N set and C clear.
                uint lhs = 0x00000000; uint rhs = ctx.R0; uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
        L_1:
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4;
            {
                uint __addr = ctx.R13;
                ctx.R4 = Read32(__addr + 0, 0x47084708);
                ctx.R5 = Read32(__addr + 4, 0x47084708);
                ctx.R6 = Read32(__addr + 8, 0x47084708);
                ctx.R7 = Read32(__addr + 12, 0x47084708);
                Cycles -= SequentialSaving(__addr, 4);
                ctx.R13 = __addr + 16;
            }
            {
                uint __addr = ctx.R13;
                // The return address is popped into R1, which leaves the result in R0 untouched.
                ctx.R1 = Read32(__addr, 0xb5f0b5f0);
                ctx.R13 = __addr + 4;
            }
            uint __returnAddress = ctx.R1;
            Cycles += JumpCycles(__returnAddress, (__returnAddress & 1) != 0);
            // One unsigned compare catches targets from 0x080a7aea up to 85 bytes on, within this
            // function's own code, and raises a jump error. Other mismatches go through
            // IndirectJump.
            if ((__returnAddress & ~1u) != __savedReturnTarget)
            {
                {
                    uint __t = __returnAddress & ~1u;
                    if (__t - 0x080a7aea < 86)
                        throw Recomp.JumpError("sub_80A7AE8", 0x080a7b3e, __returnAddress);
                }
                Recomp.IndirectJump(ctx, __returnAddress);
            }
        }
    }
}
