/*
 * Performs the same table search as sub_800E710: the pointer from sub_800ECB8 yields, through
 * sub_800ECD0, a table of 12-byte entries with a signed 16-bit key at offset 0 and a word at
 * offset 4. The word from the first entry whose key equals the sign-extended low half of R0 is
 * returned in R0. With a count (offset 28) of zero or less, or no match, the word at offset 20 is
 * returned. R4 to R6 and R14 are saved on a 16-byte frame and restored before the return jump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_800E750(RecompContext ctx)
        {
            uint tgt = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sptr = ctx.R13;
            uint saddr = sptr - 16;
            Memory.Write32(saddr + 0, ctx.R4);
            Memory.Write32(saddr + 4, ctx.R5);
            Memory.Write32(saddr + 8, ctx.R6);
            Memory.Write32(saddr + 12, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(saddr, 4);
            ctx.R13 = sptr - 16;
            ctx.R0 = ctx.R0 << 16;
            {
                int temp = (int)ctx.R0;
                temp >>= 16;
                // R5 holds the sign-extended key, e.g. 0x00008001 becomes 0xFFFF8001, and is
                // compared with each entry's key.
                ctx.R5 = (uint)(temp);
            }
            // R1 is cut to its unsigned low 16 bits and handed to sub_800ECB8 as R0.
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = ctx.R1 >> 16;
            {
                uint op1 = ctx.R1;
                uint op2 = 0x0;
                uint res = op1 + op2;
                ctx.N = unchecked((int)res < 0);
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = ((op1 ^ res) & (op2 ^ res)) >> 31 != 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E761u;
            Funcs.sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E760u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
            {
                uint op1 = ctx.R0;
                uint op2 = 0x0;
                uint res = op1 + op2;
                ctx.N = unchecked((int)res < 0);
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = ((op1 ^ res) & (op2 ^ res)) >> 31 != 0;
                // The pointer returned by sub_800ECB8 stays in R4, which the callee below
                // preserves for the later reads at offsets 28 and 20.
                ctx.R4 = res;
            }
            // The word at offset 32 is passed to sub_800ECD0, whose result is used as the table
            // start.
            ctx.R0 = Word(ctx.R4 + 32, 0xFAB4FAB4u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E769u;
            Funcs.sub_800ECD0(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E768u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R0;
            ctx.R2 = 0x0;
            ctx.R0 = Word(ctx.R4 + 28, 0xDA0ADA0Au);
            {
                uint lhs = ctx.R2;
                uint rhs = ctx.R0;
                uint res = lhs - rhs;
                ctx.N = unchecked((int)res < 0);
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((lhs ^ rhs) & (lhs ^ res)) >> 31 != 0;
            }
            bool found = false;
            // Signed test 0 >= count: a count of 0 or a negative count goes straight to the
            // default value.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // R3 holds the count as the loop bound; R2 is the entry counter starting at 0.
                ctx.R3 = ctx.R0;
                while (true)
                {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // Events are handled on each pass before the entry is read.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    ctx.R6 = 0x0;
                    // R6 is zero, so the key is the signed halfword at R1 itself.
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R6, 0xD101D101u);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R5;
                        uint res = lhs - rhs;
                        ctx.N = unchecked((int)res < 0);
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = ((lhs ^ rhs) & (lhs ^ res)) >> 31 != 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                        // A match returns the word at entry + 4; with the key found in the first
                        // entry that is table start + 4.
                        ctx.R0 = Word(ctx.R1 + 4, 0x32013201u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 1;
                    // Next entry: the counter grows by 1 and the pointer by 12, so entry n sits at
                    // table start + 12 * n.
                    ctx.R1 = ctx.R1 + 12;
                    {
                        uint lhs = ctx.R2;
                        uint rhs = ctx.R3;
                        uint res = lhs - rhs;
                        ctx.N = unchecked((int)res < 0);
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = ((lhs ^ rhs) & (lhs ^ res)) >> 31 != 0;
                    }
                    // Leaves the loop once R2 reaches the count under a signed comparison.
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            if (!found)
            {
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
                // No key matched, so the word at offset 20 becomes the result.
                ctx.R0 = Word(ctx.R4 + 20, 0xBC02BC02u);
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x47084708u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47084708u);
                ctx.R6 = Memory.Read32(sp + 8, 0x47084708u);
                Scheduler.Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
            }
            {
                uint sp = ctx.R13;
                // The return address goes to R1 so that R0 keeps the result.
                ctx.R1 = Memory.Read32(sp, 0xB570B570u);
                ctx.R13 = sp + 4;
            }
            {
                uint dest = ctx.R1;
                Scheduler.Cycles += JumpCycles(dest, (dest & 1u) != 0);
                if ((dest & ~1u) != tgt)
                {
                    // A destination inside 0x800E752 to 0x800E78F raises JumpError; any other
                    // mismatch goes through IndirectJump.
                    if ((dest & ~1u) - 0x800E752u < 0x3Eu) throw JumpError("sub_800E750", 0x800E78Eu, dest);
                    IndirectJump(ctx, dest);
                }
            }
        }
    }
}
