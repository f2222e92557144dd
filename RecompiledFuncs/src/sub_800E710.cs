/*
 * Searches a table for an entry whose signed 16-bit key equals the sign-extended low half of R0
 * and returns that entry's 32-bit value in R0. sub_800ECB8, given the zero-extended low half of
 * R1, yields a pointer; the word at its offset 32 goes to sub_800ECD0, which yields the table
 * start, and the word at offset 28 gives the entry count. When the count is not positive or no key
 * matches, the word at offset 20 behind the same pointer is returned instead. R4 to R6 are
 * preserved in a 16-byte stack frame.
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
        public static void sub_800E710(RecompContext ctx)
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
                // R5 keeps the sign-extended key for the whole search; for 0x0000FFFF it holds
                // 0xFFFFFFFF (-1).
                ctx.R5 = (uint)(temp);
            }
            // Logical shifts zero-extend R1 to its low 16 bits, e.g. 0x0012ABCD becomes
            // 0x0000ABCD, before it is passed to sub_800ECB8 in R0.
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
            ctx.R14 = 0x800E721u;
            Funcs.sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E720u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
            {
                uint op1 = ctx.R0;
                uint op2 = 0x0;
                uint res = op1 + op2;
                ctx.N = unchecked((int)res < 0);
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = ((op1 ^ res) & (op2 ^ res)) >> 31 != 0;
                // R4 keeps the pointer from sub_800ECB8 across the next call and supplies offsets
                // 32, 28 and 20.
                ctx.R4 = res;
            }
            ctx.R0 = Word(ctx.R4 + 32, 0xFAD4FAD4u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E729u;
            Funcs.sub_800ECD0(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E728u)) return;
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
            // 0 - count with N == V means 0 >= count as signed values, so a count of zero or less
            // skips the loop and falls to the default at offset 20.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // R3 fixes the entry count; R2 counts checked entries from 0 while R1 walks the
                // table.
                ctx.R3 = ctx.R0;
                while (true)
                {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // Cycles are charged and events handled on every pass, so scheduled events
                    // still run during a long table.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    ctx.R6 = 0x0;
                    // The key is read as a signed halfword at R1 + R6, with R6 set to zero, so it
                    // compares directly with the sign-extended R5.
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
                        // On a match the word 4 bytes after the key becomes the result and the
                        // default below is skipped.
                        ctx.R0 = Word(ctx.R1 + 4, 0x32013201u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 1;
                    // Entries are 12 bytes apart: with count 3 and a match in the second entry, R1
                    // has advanced by 12 once and the result is read at table start + 16.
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
                    // The loop stops once R2 >= R3 as signed values, after all count entries have
                    // been checked.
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
                // No match: the word at offset 20 is returned as the default.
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
                // The return address is popped into R1 so the result in R0 reaches the caller.
                ctx.R1 = Memory.Read32(sp, 0xB570B570u);
                ctx.R13 = sp + 4;
            }
            {
                uint dest = ctx.R1;
                Scheduler.Cycles += JumpCycles(dest, (dest & 1u) != 0);
                if ((dest & ~1u) != tgt)
                {
                    // A destination inside 0x800E712 to 0x800E74F raises JumpError; any other
                    // mismatch goes through IndirectJump.
                    if ((dest & ~1u) - 0x800E712u < 0x3Eu) throw JumpError("sub_800E710", 0x800E74Eu, dest);
                    IndirectJump(ctx, dest);
                }
            }
        }
    }
}
