/*
 * Saves R4–R7 and R14 and passes MemoryFill16 the 16 halfwords at offset 0x5C of the structure
 * whose pointer is read through R4. It then writes three 8-byte entries from offset 0x1C: (word,
 * 2), (word, 4) and (0, 1). It keeps the word at offset 0x18 if that word equals the number of one
 * of the first two entries whose halfword at 0x5C is zero. Otherwise it stores the first such
 * entry's number there, or leaves the word unchanged if neither halfword is zero. The routine then
 * restores registers and pops the return address, charging Cycles and calling HandleEvents at the
 * checked points.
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
        public static void sub_8022380(RecompContext ctx)
        {
            // The entry return address without its low bit, used by the epilogue to tell a plain
            // return from an indirect jump.
            var lr = ctx.R14 & 0xFFFFFFFE;
            Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);

            var sp = ctx.R13;

            // Prolog:
            Write32(sp - 20 + 0, ctx.R4);
            Write32(sp - 20 + 4, ctx.R5);
            Write32(sp - 20 + 8, ctx.R6);
            Write32(sp - 20 + 12, ctx.R7);
            Write32(sp - 20 + 16, ctx.R14);
            Cycles -= SequentialSaving(sp - 20, 5);
            ctx.R13 = sp - 20;

            // R4 holds the address through which the structure pointer is reread after
            // MemoryFill16 and in the replacement search, so it must stay unchanged until the
            // epilogue.
            ctx.R4 = 0x203B290;
            ctx.R0 = Word(ctx.R4 + 0x0, 0x21002100);
            ctx.R0 = Add(ctx.R0, 0x5C, out ctx.C, out ctx.V);
            ctx.R1 = 0x0;
            ctx.N = (int)(ctx.R2 = 0x10) < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with its low bit set. If unwinding cannot resume there,
            // the routine returns immediately, leaving R13 lowered by 20.
            ctx.R14 = 0x8022391;
            Funcs.MemoryFill16(ctx);
            if (IsUnwinding && !TryResumeAt(0x8022390))
                return;

            Cycles += 5 + ROMFetch(6, 5, 6, 5, 3);
            ctx.R3 = Word(ctx.R4 + 0x0, 0x48164816);
            ctx.R2 = 0x0;
            ctx.R0 = 0x80D4978;
            ctx.R0 = Word(ctx.R0 + 0x0, 0x20022002);
            // Entries are 8 bytes: a copied word, then its number at +4. The third entry, word 0
            // with number 1, is written through R2 and R1 at 0x2C and 0x30.
            Write32(ctx.R3 + 0x1C, ctx.R0);
            ctx.R0 = 0x2;
            Write32(ctx.R3 + 0x20, ctx.R0);
            ctx.R1 = 0x1;
            ctx.R0 = 0x80D4970;
            ctx.R0 = Word(ctx.R0 + 0x0, 0x20042004);
            Write32(ctx.R3 + 0x24, ctx.R0);
            ctx.R0 = 0x4;
            Write32(ctx.R3 + 0x28, ctx.R0);
            ctx.R6 = 0x2;
            Write32(ctx.R3 + 0x2C, ctx.R2);
            Write32(ctx.R3 + 0x30, ctx.R1);
            ctx.R5 = 0x0;
            // R12 keeps the structure base. R3 walks entry numbers from 0x20 in steps of 8 and R2
            // walks halfwords from 0x5C in steps of 2, while R5 counts up to the bound R6 = 2.
            ctx.R12 = ctx.R3;
            ctx.R3 = Add(ctx.R3, 0x20);
            ctx.R2 = ctx.R12;
            ctx.R2 = Add(ctx.R2, 0x5C);
            while (true)
            {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                ctx.R0 = Halfword(ctx.R2 + 0, 0xD104D104);
                // A zero halfword makes its entry eligible. If that entry's number equals the word
                // at 0x18, the current value stays and control jumps to the epilogue. R7 is reused
                // here as the base, which is safe because the epilogue restores it.
                ctx.Z = ctx.R0 == 0; if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else
                {
                    Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    ctx.R1 = Word(ctx.R3 + 0x0, 0x69B869B8);
                    ctx.R7 = ctx.R12;
                    ctx.R0 = Word(ctx.R7 + 0x18, 0xD027D027);
                    ctx.N = (int)Sub(ctx.R1, ctx.R0) < 0; ctx.Z = ctx.R1 == ctx.R0; ctx.C = ctx.R1 >= ctx.R0; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ Sub(ctx.R1, ctx.R0))) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto _2090EB8_last_load_and_tail;
                    }
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 = Add(ctx.R3, 0x8);
                ctx.R2 = Add(ctx.R2, 0x2);
                ctx.R5 = Add(ctx.R5, 0x1);
                ctx.N = (int)Sub(ctx.R5, ctx.R6) < 0;
                ctx.V = (int)((ctx.R5 ^ ctx.R6) & (ctx.R5 ^ Sub(ctx.R5, ctx.R6))) < 0;
                // N == V means R5 >= 2 as signed, so only entries 0 and 1 are checked.
                if (ctx.N == ctx.V)
                    break;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = 0x0;
            ctx.N = (int)Sub(ctx.R5, ctx.R6) < 0;
            ctx.Z = ctx.R5 == ctx.R6;
            ctx.C = ctx.R5 >= ctx.R6;
            ctx.V = (int)((ctx.R5 ^ ctx.R6) & (ctx.R5 ^ Sub(ctx.R5, ctx.R6))) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto _2090EB8_last_load_and_tail;
            } else
            {
                // Nothing matched, so the structure pointer is reread and a replacement is sought
                // from index 0.
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R1 = Word(ctx.R4 + 0x0, 0x305C305C);
                ctx.R0 = ctx.R1;
                ctx.R0 = Add(ctx.R0, 0x5C);
                ctx.R0 = Halfword(ctx.R0 + 0, 0xD108D108);
                ctx.N = (int)Sub(ctx.R0, 0x0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = (int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ Sub(ctx.R0, 0x0))) < 0;
                // When halfword 0 is zero, entry 0's number at 0x20 is copied to 0x18.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else
                {
                    Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Word(ctx.R1 + 0x20, 0xE016E016);
                    Write32(ctx.R1 + 0x18, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto _2090EB8_last_load_and_tail;
                }

                while (true)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // If R5 reaches 2 with no zero halfword, 0x18 keeps its old value.
                    ctx.R5 = Add(ctx.R5, 0x1);
                    ctx.N = (int)Sub(ctx.R5, ctx.R6) < 0;
                    ctx.Z = ctx.R5 == ctx.R6;
                    ctx.C = ctx.R5 >= ctx.R6;
                    ctx.V = (int)((ctx.R5 ^ ctx.R6) & (ctx.R5 ^ Sub(ctx.R5, ctx.R6))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto _2090EB8_last_load_and_tail;
                    }

                    Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                    ctx.R2 = Word(ctx.R4 + 0x0, 0x1C111C11);
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = Add(ctx.R1, 0x5C);
                    // For R5 = 1 this reads the halfword at base + 0x5E.
                    ctx.R1 = Add(ctx.R1, ctx.R0);
                    ctx.R0 = Halfword(ctx.R1 + 0, 0xD1F4D1F4);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                        break;

                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + ROMFetch(4, 0, 0, 1, 1);
                // The number is read from base + 0x20 + 8 * R5. For R5 = 1 that is base + 0x28,
                // which holds 4, and 4 is stored at 0x18.
                ctx.R0 = ctx.R5 << 3;
                ctx.R1 = ctx.R2;
                ctx.R1 = Add(ctx.R1, 0x20);
                ctx.N = (int)Add(ctx.R1, ctx.R0, out ctx.C, out ctx.V) < 0;
                ctx.Z = Add(ctx.R1, ctx.R0) == 0;
                ctx.R1 = Add(ctx.R1, ctx.R0);
                ctx.R0 = Word(ctx.R1 + 0x0, 0xBCF0BCF0);
                Write32(ctx.R2 + 0x18, ctx.R0);
            }
        // Shared epilogue: R4–R7 are restored and the saved R14 is popped into R0, so R0 ends as
        // the return address and R13 returns to its entry value.
        _2090EB8_last_load_and_tail:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var spBefore_2090EB8 = ctx.R13;
            ctx.R4 = Read32(spBefore_2090EB8 + 0, 0x47004700);
            ctx.R5 = Read32(spBefore_2090EB8 + 4, 0x47004700);
            ctx.R6 = Read32(spBefore_2090EB8 + 8, 0x47004700);
            ctx.R7 = Read32(spBefore_2090EB8 + 12, 0x47004700);
            Cycles -= SequentialSaving(spBefore_2090EB8, 4);
            ctx.R13 = spBefore_2090EB8 + 16;
            var jumpTarget_ = ctx.R13; ctx.R13 += 4;
            var jumpPointer = ctx.R0 = Read32(jumpTarget_ + 0, 0xB510B510);
            Cycles += JumpCycles(jumpPointer, (ctx.R0 & 1) != 0);
            // A match with the entry R14 returns directly. A target inside the checked range
            // raises JumpError, and any other target goes through IndirectJump.
            if ((ctx.R0 & 0xFFFFFFFE) != lr)
            {
                if ((jumpPointer & 0xFFFFFFFE) is >= 0x8022382 and < 0x8022420)
                {
                    throw JumpError("sub_8022380", 0x802241E, jumpPointer);
                }
                IndirectJump(ctx, jumpPointer);
            }
        }
    }
}
