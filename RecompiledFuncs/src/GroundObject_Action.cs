/*
 * Walks a table of 16 entries, 452 bytes apart, starting from a pointer read from a fixed word.
 * For each entry whose signed halfword at offset 6 is not -1, it runs HandleAction on the block at
 * offset 56. A result of 4 deletes the entry by index through GroundObject_Delete, 0 first runs
 * ExecutePredefinedScript on that block, and any other value goes straight on. Unless the entry
 * was deleted, a set byte at offset 316 is then cleared and acted on through sub_80A6EFC with the
 * block at offset 324. R5 and R6 track the entry and its offset-316 byte, R7 the index and R8 the
 * -1 marker, so R8 is saved and restored around the loop.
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
            public static void GroundObject_Action(RecompContext ctx)
            {
                // The entry link with bit 0 cleared, checked against the popped value at the end.
                uint targetAddress = ctx.R14 & ~1U;
                Cycles += 2 + CPUTiming.ROMFetch(7, 3, 2, 2, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R4 to R7 and R14 (20 bytes), then pushes R8 through R7 in a further word,
                // because R8 is reused here as the -1 marker.
                uint savedSp = ctx.R13;
                ctx.R13 -= 20;
                Write32(ctx.R13 + 0, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R5);
                Write32(ctx.R13 + 8, ctx.R6);
                Write32(ctx.R13 + 12, ctx.R7);
                Write32(ctx.R13 + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 5);
                ctx.R13 = savedSp - 20;
                ctx.R7 = ctx.R8;
                ctx.R13 -= 4;
                Write32(ctx.R13 + 0, ctx.R7);
                ctx.R0 = 50338696U;
                ctx.R5 = Word(ctx.R0, 536944641);
                ctx.R7 = 0U;
                // R8 = 0 - 1 = 0xFFFFFFFF, which equals a signed halfword of 0xFFFF after sign
                // extension.
                ctx.R0 = 1U;
                ctx.R0 = (uint)0U - ctx.R0;
                ctx.R8 = ctx.R0;
                // R6 = R5 + 316 (158 << 1), a byte in the entry. It moves in step with R5 at the
                // bottom of the loop.
                ctx.R1 = 158U;
                ctx.R1 = ctx.R1 << 1;
                ctx.R6 = ctx.R5 + ctx.R1;
                while (true)
                {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R3 = 6U;
                    // An entry whose signed halfword at offset 6 is -1 skips all calls and goes
                    // straight to the index step at L1.
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R3, 3492466730);
                    { uint _lr = ctx.R0 - ctx.R8; ctx.Z = _lr == 0; }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                        // R4 = entry + 56 is kept for ExecutePredefinedScript below. The add of 0
                        // only copies it into R0 and sets flags.
                        ctx.R4 = ctx.R5;
                        ctx.R4 = ctx.R4 + 56U;
                        { uint _lA = ctx.R4; uint _lB = 0U; uint _lr = _lA + _lB; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = _lr < _lA; ctx.V = (int)((_lA ^ _lr) & (_lB ^ _lr)) < 0; ctx.R0 = _lr;}
                        ctx.R1 = 135365924U;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134924905U;
                        Funcs.HandleAction(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134924904U))
                        {
                            return;
                        }

                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Only the low 16 bits of the HandleAction result count, sign-extended;
                        // for example, 0x00010004 becomes 4.
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = (uint)((int)ctx.R0 >> 16);
                        { uint _lr = ctx.R0; ctx.Z = _lr == 0; }
                        // A result of 0 falls through to ExecutePredefinedScript and then L0. A
                        // nonzero result other than 4 jumps straight to L0.
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            { uint _lr = ctx.R0 - 4U; ctx.Z = _lr == 0; }
                            if (!ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L0;
                            }

                            // For result 4, GroundObject_Delete gets the entry index in R0, and
                            // the goto L1 skips the byte check for that entry.
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            { uint _lA = ctx.R7; uint _lB = 0U; uint _lr = _lA + _lB; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = _lr < _lA; ctx.V = (int)((_lA ^ _lr) & (_lB ^ _lr)) < 0; ctx.R0 = _lr;}
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134924923U;
                            Funcs.GroundObject_Delete(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134924922U))
                            {
                                return;
                            }

                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }

                        // ExecutePredefinedScript receives R0 = entry + 56, R1 = 0, R2 = 1 and a
                        // fixed R3.
                        Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                        { uint _lA = ctx.R4; uint _lB = 0U; uint _lr = _lA + _lB; ctx.C = _lr < _lA; ctx.V = (int)((_lA ^ _lr) & (_lB ^ _lr)) < 0; ctx.R0 = _lr;}
                        ctx.R1 = 0U;
                        { uint _lr = 1U; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.R2 = _lr;}
                        ctx.R3 = 135365936U;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134924945U;
                        Funcs.ExecutePredefinedScript(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134924944U))
                        {
                            return;
                        }

                        L0:
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // At L0, a nonzero byte at entry + 316 is cleared before the call, so it
                        // is acted on once each time it is set.
                        ctx.R0 = Read8(ctx.R6, 3490566157);
                        { uint _lr = ctx.R0; ctx.Z = _lr == 0; }
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 1 + CPUTiming.ROMFetch(10, 1, 2, 0, 1);
                            ctx.R0 = 0U;
                            Write8(ctx.R6, (byte)ctx.R0);
                            ctx.R1 = 162U;
                            ctx.R1 = ctx.R1 << 1;
                            // R0 = entry + 324 (162 << 1). R1 is the halfword at entry + 318
                            // masked with 248 << 5 = 0x1F00, and R2 is its low byte sign-extended.
                            // For 0x1F85, R1 = 0x1F00 and R2 = -123.
                            ctx.R0 = ctx.R5 + ctx.R1;
                            ctx.R2 = Halfword(ctx.R6 + 2U, 22741339);
                            ctx.R3 = 248U;
                            ctx.R3 = ctx.R3 << 5;
                            { uint _lA = ctx.R3; uint _lB = 0U; uint _lr = _lA + _lB; ctx.V = (int)((_lA ^ _lr) & (_lB ^ _lr)) < 0; ctx.R1 = _lr;}
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R2 = ctx.R2 << 24;
                            { uint _lr = (uint)((int)ctx.R2 >> 24); ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = (ctx.R2 & 0x800000U) != 0; ctx.R2 = _lr;}
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134924979U;
                            Funcs.sub_80A6EFC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134924978U))
                            {
                                return;
                            }

                        }
                    }

                    L1:
                    Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                    // The index is wrapped to a signed 16-bit value, and both entry pointers then
                    // advance by 452 (226 << 1).
                    ctx.R0 = ctx.R7 + 1;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R7 = (uint)((int)ctx.R0 >> 16);
                    ctx.R0 = 226U;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R6 = ctx.R6 + ctx.R0;
                    ctx.R5 = ctx.R5 + ctx.R0;
                    { uint _lA = ctx.R7; uint _lB = 15U; uint _lr = _lA - _lB; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = _lA >= _lB; ctx.V = (int)((_lA ^ _lB) & (_lA ^ _lr)) < 0; }
                    // Stops once R7 exceeds 15 signed, after indices 0 through 15.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;

                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // Pops in reverse order of the pushes: R8 through R3 first, then R4 to R7, then
                // the link into R0.
                ctx.R3 = Read32(ctx.R13 + 0, 3169893616);
                ctx.R13 += 4;
                ctx.R8 = ctx.R3;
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
                if ((rn & ~1U) != targetAddress)
                {
                    // Returns normally when the link matches. A target from 134924862 up to 149
                    // bytes past it throws, with lower values wrapping past the test, and other
                    // targets go to IndirectJump.
                    if ((rn & ~1U) - 134924862 < 150)
                        throw Recomp.JumpError("GroundObject_Action", 134925004, rn);
                    Recomp.IndirectJump(ctx, rn);
                }
            }
        }
    }
}
