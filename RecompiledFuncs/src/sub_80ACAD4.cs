/*
 * Updates each of 16 table entries, 452 bytes apart, read from the same fixed word as
 * GroundObject_Action, skipping entries whose signed halfword at offset 6 is -1. For each entry it
 * fills an 8-byte stack buffer with two word sums, puts a third sum in R7, and calls sub_80A66D4
 * on the block at offset 324. If the low byte of that result is nonzero, it clears the byte at
 * offset 316 and calls sub_80A6EFC, as GroundObject_Action does. A nonzero halfword at offset 320
 * is then passed to sub_80A7040 and reset to 0. sub_80A7664 always ends the pass, taking the
 * buffer and R7. R8 and R9 serve as index and -1 marker, so both are saved and restored.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_80ACAD4(RecompContext ctx)
            {
                // The entry link with bit 0 cleared, kept for the return check.
                uint targetAddress = ctx.R14 & ~1U;
                Cycles += 2 + CPUTiming.ROMFetch(9, 3, 3, 1, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // Saves R4 to R7 and R14, then saves R8 and R9 through R6 and R7, since the loop
                // overwrites them.
                uint savedSp = ctx.R13;
                ctx.R13 -= 20;
                Write32(ctx.R13 + 0, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R5);
                Write32(ctx.R13 + 8, ctx.R6);
                Write32(ctx.R13 + 12, ctx.R7);
                Write32(ctx.R13 + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 5);
                ctx.R13 = savedSp - 20;
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                ctx.R13 -= 8;
                Write32(ctx.R13 + 0, ctx.R6);
                Write32(ctx.R13 + 4, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 2);
                // Reserves two words at R13 + 0 and + 4. Each occupied entry fills them, and
                // sub_80A7664 receives their location in R1.
                ctx.R13 -= 8;
                ctx.R0 = 50338696U;
                // R6 walks the entries and R8 is the index from 0. R9 = 0 - 1 = 0xFFFFFFFF, and R4
                // = R6 + 288 (144 << 1) points at the entry's later fields.
                ctx.R6 = Word(ctx.R0, 1182811776);
                ctx.R0 = 0U;
                ctx.R8 = ctx.R0;
                ctx.R1 = 1U;
                ctx.R1 = (uint)0U - ctx.R1;
                ctx.R9 = ctx.R1;
                ctx.R2 = 144U;
                ctx.R2 = ctx.R2 << 1;
                ctx.R4 = ctx.R6 + ctx.R2;
                while (true)
                {
                    Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Cycles >= NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R0 = 6U;
                    ctx.R1 = SignedHalfword(ctx.R6 + ctx.R0, 68158480);
                    ctx.R2 = ctx.R9;
                    // R9 is sign-extended from 16 bits to -1 before the compare, so a stored
                    // 0xFFFF at offset 6 matches and the entry is skipped.
                    ctx.R0 = ctx.R2 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    { uint _lr = ctx.R1 - ctx.R0; ctx.Z = _lr == 0; }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 6 + CPUTiming.ROMFetch(6, 2, 3, 5, 1);
                        // Buffer word 0 is the word at entry + 292 plus the word at entry + 20.
                        // Word 1 is the word at entry + 296 plus the word at entry + 24.
                        ctx.R0 = Word(ctx.R4 + 4U, 406853696);
                        ctx.R1 = Word(ctx.R6 + 20U, 2415955968);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Write32(ctx.R13 + 0, ctx.R0);
                        ctx.R0 = Word(ctx.R4 + 8U, 406853696);
                        ctx.R1 = Word(ctx.R6 + 24U, 2416021505);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Write32(ctx.R13 + 4, ctx.R0);
                        // R7 is the word at entry + 308 plus the word at entry + 312. This method
                        // does not set it again before it becomes R2 for sub_80A7664.
                        ctx.R1 = Word(ctx.R4 + 20U, 403642383);
                        ctx.R0 = Word(ctx.R4 + 24U, 547496098);
                        ctx.R7 = ctx.R1 + ctx.R0;
                        // R5 = entry + 324 (162 << 1), passed as R0 to every call in this pass.
                        ctx.R0 = 162U;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R5 = ctx.R6 + ctx.R0;
                        { uint _lA = ctx.R5; uint _lB = 0U; uint _lr = _lA + _lB; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = _lr < _lA; ctx.V = (int)((_lA ^ _lr) & (_lB ^ _lr)) < 0; ctx.R0 = _lr;}
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134925091U;
                        Funcs.sub_80A66D4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134925090U))
                        {
                            return;
                        }

                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Shifting left by 24 keeps only the low byte of the result, so the test
                        // depends on that byte alone.
                        ctx.R0 = ctx.R0 << 24;
                        { uint _lr = ctx.R0; ctx.Z = _lr == 0; }
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 1 + CPUTiming.ROMFetch(9, 1, 1, 1, 0);
                            ctx.R0 = 0U;
                            // Clears the byte at entry + 316 (R4 + 28). The halfword at entry +
                            // 318 is passed as R1 = value & 0x1F00 and R2 = its low byte
                            // sign-extended, the same split GroundObject_Action makes.
                            Write8(ctx.R4 + 28U, (byte)ctx.R0);
                            ctx.R2 = Halfword(ctx.R4 + 30U, 20971840);
                            ctx.R0 = 248U;
                            ctx.R0 = ctx.R0 << 5;
                            ctx.R1 = ctx.R0;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R2 = ctx.R2 << 24;
                            ctx.R2 = (uint)((int)ctx.R2 >> 24);
                            { uint _lA = ctx.R5; uint _lB = 0U; uint _lr = _lA + _lB; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = _lr < _lA; ctx.V = (int)((_lA ^ _lr) & (_lB ^ _lr)) < 0; ctx.R0 = _lr;}
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134925121U;
                            Funcs.sub_80A6EFC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134925120U))
                            {
                                return;
                            }

                        }

                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 32U;
                        // A nonzero signed halfword at entry + 320 goes to sub_80A7040 with R2 =
                        // the signed byte at entry + 288 and R3 = 0. It is then zeroed, so it is
                        // passed only once.
                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3490238472);
                        { uint _lr = ctx.R0; ctx.Z = _lr == 0; }
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            ctx.R1 = ctx.R0;
                            ctx.R2 = 0U;
                            ctx.R2 = (uint)(sbyte)Read8(ctx.R4 + ctx.R2, 587211520);
                            { uint _lA = ctx.R5; uint _lB = 0U; uint _lr = _lA + _lB; ctx.C = _lr < _lA; ctx.V = (int)((_lA ^ _lr) & (_lB ^ _lr)) < 0; ctx.R0 = _lr;}
                            ctx.R3 = 0U;
                            { uint _lr = ctx.R3; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.R3 = _lr;}
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134925143U;
                            Funcs.sub_80A7040(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134925142U))
                            {
                                return;
                            }

                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = 0U;
                            Write16(ctx.R4 + 32U, (ushort)ctx.R0);
                        }

                        Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // R1 points at the two-word stack buffer, and R2 is the sum held in R7.
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R13;
                        { uint _lA = ctx.R7; uint _lB = 0U; uint _lr = _lA + _lB; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = _lr < _lA; ctx.V = (int)((_lA ^ _lr) & (_lB ^ _lr)) < 0; ctx.R2 = _lr;}
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134925157U;
                        Funcs.sub_80A7664(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134925156U))
                        {
                            return;
                        }

                    }

                    Cycles += CPUTiming.ROMFetch(12, 0, 0, 0, 0);
                    // The index is kept as a signed 16-bit value in R8, and R4 and R6 both step by
                    // 452 to the next entry.
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 + 1;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    ctx.R8 = ctx.R0;
                    ctx.R0 = 226U;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R4 = ctx.R4 + ctx.R0;
                    ctx.R6 = ctx.R6 + ctx.R0;
                    ctx.R1 = ctx.R8;
                    { uint _lA = ctx.R1; uint _lB = 15U; uint _lr = _lA - _lB; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = _lA >= _lB; ctx.V = (int)((_lA ^ _lB) & (_lA ^ _lr)) < 0; }
                    // Ends after index 15, so 16 entries are visited.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;

                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // Frees the buffer first, then pops the saved R8 and R9 through R3 and R4 before
                // restoring R4 to R7 and reading the link.
                ctx.R13 += 8;
                ctx.R3 = Read32(ctx.R13 + 0, 1184974497);
                ctx.R4 = Read32(ctx.R13 + 4, 1184974497);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 2);
                ctx.R13 += 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R4 = Read32(ctx.R13 + 0, 1191200512);
                ctx.R5 = Read32(ctx.R13 + 4, 1191200512);
                ctx.R6 = Read32(ctx.R13 + 8, 1191200512);
                ctx.R7 = Read32(ctx.R13 + 12, 1191200512);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 4);
                ctx.R13 += 16;
                ctx.R0 = Read32(ctx.R13, 0);
                ctx.R13 += 4;
                uint rn = ctx.R0;
                Cycles += CPUTiming.JumpCycles(rn, (rn & 1) != 0);
                // Returns normally when the link matches. A target from 134925014 up to 185 bytes
                // past it throws JumpError, with lower targets wrapping past the test, and other
                // targets go to IndirectJump.
                if ((rn & ~1U) != targetAddress)
                {
                    if ((rn & ~1U) - 134925014 < 186)
                        throw Recomp.JumpError("sub_80ACAD4", 134925192, rn);
                    Recomp.IndirectJump(ctx, rn);
                }
            }
        }
    }
}
