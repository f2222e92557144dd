/*
 * Runs one routine on a shared register context. It saves R4–R7 and R14 on the stack and passes
 * MemoryFill16 the 16 halfwords at offset 0x5C of a structure, whose pointer sits in the word at
 * the fixed address held in R4. It then writes five 8-byte entries from offset 0x1C and checks the
 * word at offset 0x14 against them. If that word does not equal the number of an entry whose
 * halfword at 0x5C is zero, it is replaced with the first such entry's number. The routine ends by
 * popping the return address and either returning or jumping, charging Cycles throughout and
 * calling HandleEvents at the checked points.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Arithmetic;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public static void BuildWigglytuffMainMenu(RecompContext ctx)
        {
            // The entry return address with its low bit cleared. The epilogue compares the popped
            // address with it to choose between a plain return and IndirectJump.
            var lr = ctx.R14 & 0xFFFFFFFE;
            Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);

            // Stack pointer at entry. The five saved words go just below it, with R4 lowest and
            // R14 highest, and the epilogue reads them back in the same order.
            var sp = ctx.R13;

            // Prolog:
            Write32(sp - 20 + 0, ctx.R4);
            Write32(sp - 20 + 4, ctx.R5);
            Write32(sp - 20 + 8, ctx.R6);
            Write32(sp - 20 + 12, ctx.R7);
            Write32(sp - 20 + 16, ctx.R14);
            Cycles -= SequentialSaving(sp - 20, 5);
            ctx.R13 = sp - 20;

            // R4 keeps this address until the epilogue, because the structure pointer is reread
            // through it after MemoryFill16 and again in the search below.
            ctx.R4 = 0x203B290;
            ctx.R0 = Word(ctx.R4 + 0x0, 0x21002100);
            ctx.R0 = Add(ctx.R0, 0x5C, out ctx.C, out ctx.V);
            ctx.R1 = 0x0;
            ctx.N = (int)(ctx.R2 = 0x10) < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with its low bit set. If the scheduler is unwinding and
            // TryResumeAt cannot resume there, the routine returns at once, leaving R13 lowered by
            // 20 and skipping the epilogue.
            ctx.R14 = 0x80222D9;
            Funcs.MemoryFill16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80222D8))
                return;

            Cycles += 9 + ROMFetch(8, 8, 7, 12, 3);
            ctx.R1 = Word(ctx.R4 + 0x0, 0x481A481A);
            ctx.R5 = 0x0;
            ctx.R0 = 0x80D4978;
            ctx.R0 = Word(ctx.R0 + 0x0, 0x1C0B1C0B);
            // Each entry is 8 bytes: a word copied from a constant address, then a number at +4.
            // The entries are (word, 2), (word, 3), (word, 4) and (word, 1). A fifth entry at 0x3C
            // gets word 0, and its number 1 is written at 0x40 through R3 + 0x20.
            Write32(ctx.R1 + 0x1C, ctx.R0);
            ctx.R3 = ctx.R1;
            ctx.R3 = Add(ctx.R3, 0x20);
            ctx.R0 = 0x2;
            Write32(ctx.R1 + 0x20, ctx.R0);
            ctx.R2 = 0x1;
            ctx.R0 = 0x80D499C;
            ctx.R0 = Word(ctx.R0 + 0x0, 0x20032003);
            Write32(ctx.R1 + 0x24, ctx.R0);
            ctx.R0 = 0x3;
            Write32(ctx.R1 + 0x28, ctx.R0);
            ctx.R0 = 0x80D4970;
            ctx.R0 = Word(ctx.R0 + 0x0, 0x20042004);
            Write32(ctx.R1 + 0x2C, ctx.R0);
            ctx.R0 = 0x4;
            Write32(ctx.R1 + 0x30, ctx.R0);
            ctx.R0 = 0x80D4934;
            ctx.R0 = Word(ctx.R0 + 0x0, 0x638A638A);
            Write32(ctx.R1 + 0x34, ctx.R0);
            Write32(ctx.R1 + 0x38, ctx.R2);
            ctx.R7 = 0x4;
            Write32(ctx.R1 + 0x3C, ctx.R5);
            Write32(ctx.R3 + 0x20, ctx.R2);
            // R6 keeps the structure base for the compare with offset 0x14. R2 walks the halfwords
            // from 0x5C in steps of 2 and R3 walks the entry numbers from 0x20 in steps of 8, both
            // in step with the index R5.
            ctx.R6 = ctx.R1;
            ctx.R2 = ctx.R6;
            ctx.R2 = Add(ctx.R2, 0x5C);
            while (true)
            {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                ctx.R0 = Halfword(ctx.R2 + 0, 0xD103D103);
                // A nonzero halfword skips its entry. A zero halfword makes the entry eligible,
                // and if the entry's number equals the word at 0x14, that value is kept and
                // control goes straight to the epilogue.
                ctx.Z = ctx.R0 == 0; if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else
                {
                    Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Word(ctx.R3 + 0x0, 0x42814281);
                    ctx.R0 = Word(ctx.R6 + 0x14, 0xD02BD02B);
                    ctx.N = (int)Sub(ctx.R1, ctx.R0) < 0; ctx.Z = ctx.R1 == ctx.R0; ctx.C = ctx.R1 >= ctx.R0; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ Sub(ctx.R1, ctx.R0))) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto _8022380_last_load_and_tail;
                    }
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 = Add(ctx.R3, 0x8);
                ctx.R2 = Add(ctx.R2, 0x2);
                ctx.R5 = Add(ctx.R5, 0x1);
                ctx.N = (int)Sub(ctx.R5, ctx.R7) < 0;
                ctx.V = (int)((ctx.R5 ^ ctx.R7) & (ctx.R5 ^ Sub(ctx.R5, ctx.R7))) < 0;
                // N == V after R5 - R7 means R5 >= 4 as signed, so indices 0 to 3 are checked.
                // After index 3, R5 becomes 4 and the loop exits with no match.
                if (ctx.N == ctx.V)
                    break;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = 0x0;
            ctx.N = (int)Sub(ctx.R5, ctx.R7) < 0;
            ctx.Z = ctx.R5 == ctx.R7;
            ctx.C = ctx.R5 >= ctx.R7;
            ctx.V = (int)((ctx.R5 ^ ctx.R7) & (ctx.R5 ^ Sub(ctx.R5, ctx.R7))) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto _8022380_last_load_and_tail;
            } else
            {
                // No eligible entry matched, so the structure pointer is reread and the search
                // restarts at index 0 to pick a replacement value for 0x14.
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R1 = Word(ctx.R4 + 0x0, 0x305C305C);
                ctx.R0 = ctx.R1;
                ctx.R0 = Add(ctx.R0, 0x5C);
                ctx.R0 = Halfword(ctx.R0 + 0, 0xD10CD10C);
                ctx.N = (int)Sub(ctx.R0, 0x0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = (int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ Sub(ctx.R0, 0x0))) < 0;
                // When halfword 0 is zero, entry 0's number at 0x20 becomes the new value at 0x14.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else
                {
                    Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Word(ctx.R1 + 0x20, 0xE01AE01A);
                    Write32(ctx.R1 + 0x14, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto _8022380_last_load_and_tail;
                }

                while (true)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // Moves to the next index. If R5 reaches 4 without finding a zero halfword,
                    // 0x14 keeps its old value.
                    ctx.R5 = Add(ctx.R5, 0x1);
                    ctx.N = (int)Sub(ctx.R5, ctx.R7) < 0;
                    ctx.Z = ctx.R5 == ctx.R7;
                    ctx.C = ctx.R5 >= ctx.R7;
                    ctx.V = (int)((ctx.R5 ^ ctx.R7) & (ctx.R5 ^ Sub(ctx.R5, ctx.R7))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto _8022380_last_load_and_tail;
                    }

                    Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                    ctx.R2 = Word(ctx.R4 + 0x0, 0x1C111C11);
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = Add(ctx.R1, 0x5C);
                    // The halfword address is base + 0x5C + 2 * R5; for example, R5 = 2 gives base
                    // + 0x60.
                    ctx.R1 = Add(ctx.R1, ctx.R0);
                    ctx.R0 = Halfword(ctx.R1 + 0, 0xD1F4D1F4);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                        break;

                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + ROMFetch(4, 0, 0, 1, 1);
                // The chosen number sits at base + 0x20 + 8 * R5. For R5 = 2 that is base + 0x30,
                // which holds 4 from the setup above, and 4 is stored at 0x14.
                ctx.R0 = ctx.R5 << 3;
                ctx.R1 = ctx.R2;
                ctx.R1 = Add(ctx.R1, 0x20);
                ctx.N = (int)Add(ctx.R1, ctx.R0, out ctx.C, out ctx.V) < 0;
                ctx.Z = Add(ctx.R1, ctx.R0) == 0;
                ctx.R1 = Add(ctx.R1, ctx.R0);
                ctx.R0 = Word(ctx.R1 + 0x0, 0xBCF0BCF0);
                Write32(ctx.R2 + 0x14, ctx.R0);
            }
        // Every path ends here. R4–R7 are restored, and the saved R14 slot is popped into R0, so
        // R0 holds the return address rather than a result. R13 ends back at its entry value.
        _8022380_last_load_and_tail:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var spBefore_8022380 = ctx.R13;
            ctx.R4 = Read32(spBefore_8022380 + 0, 0x47004700);
            ctx.R5 = Read32(spBefore_8022380 + 4, 0x47004700);
            ctx.R6 = Read32(spBefore_8022380 + 8, 0x47004700);
            ctx.R7 = Read32(spBefore_8022380 + 12, 0x47004700);
            Cycles -= SequentialSaving(spBefore_8022380, 4);
            ctx.R13 = spBefore_8022380 + 16;
            var jumpTarget_ = ctx.R13; ctx.R13 += 4;
            var jumpPointer = ctx.R0 = Read32(jumpTarget_ + 0, 0xB5F0B5F0);
            Cycles += JumpCycles(jumpPointer, (ctx.R0 & 1) != 0);
            // A popped address equal to the entry R14, ignoring the low bit, ends in a plain
            // return. A target inside the checked range raises JumpError, and any other target
            // goes through IndirectJump.
            if ((ctx.R0 & 0xFFFFFFFE) != lr)
            {
                if ((jumpPointer & 0xFFFFFFFE) is >= 0x80222CA and < 0x8022380)
                {
                    throw JumpError("BuildWigglytuffMainMenu", 0x802237E, jumpPointer);
                }
                IndirectJump(ctx, jumpPointer);
            }
        }
    }
}
