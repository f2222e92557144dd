/*
 * Appends the string at R1 to the string at R0 and returns the original R0. If the destination is
 * word-aligned, it first skips whole words that contain no zero byte, using a bit test. It then
 * scans byte by byte to the exact terminator and calls strcpy with that address and the source. R6
 * carries the source across the scan, because R1 is overwritten by the loaded words, and R4 keeps
 * the destination for the return value.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void strcat(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint temp_r13_1 = ctx.R13; uint temp_r13_2 = temp_r13_1 + unchecked ((uint)-16);
                Memory.Write32(temp_r13_2, ctx.R4);
                Memory.Write32(temp_r13_2 + 4, ctx.R5);
                Memory.Write32(temp_r13_2 + 8, ctx.R6);
                Memory.Write32(temp_r13_2 + 12, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 4);
                ctx.R13 = temp_r13_1 - 16;
                ctx.R2 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R4 = ctx.R2;
                ctx.R0 = 3;
                // The word scan is used only when the destination's low two bits are zero;
                // otherwise the byte scan starts from the destination itself.
                ctx.R0 = ctx.R0 & ctx.R4;
                {
                    var c = ctx.R0; ctx.Z = c == 0;
                    if ((!ctx.Z)) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + ROMFetch(3, 2, 2, 1, 2);
                        ctx.R1 = Word(ctx.R4, 424155464);
                        // Adding 0xFEFEFEFF equals subtracting 0x01010101 mod 2^32, and with
                        // 0x80808080 this forms the standard zero-byte test: (w − 0x01010101) & ~w
                        // & 0x80808080 is nonzero only if some byte of w is zero. For w =
                        // 0x41420043 it gives 0x00008000; for 0x41414141 it gives 0.
                        ctx.R5 = 4278124287;
                        ctx.R0 = ctx.R1 + ctx.R5;
                        ctx.R0 = ctx.R0 & ~ctx.R1;
                        ctx.R3 = 2155905152;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // The test is checked before advancing, so R2 stops at the first word that
                        // contains a zero byte, not past it.
                        while (true) {
                            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 & ctx.R3;
                            ctx.Z = ctx.R0 == 0;
                            if ((!ctx.Z)) {
                                break;
                            }
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.R2 = ctx.R2 + 4;
                            ctx.R1 = Word(ctx.R2, 1133003656);
                            ctx.R0 = ctx.R1 + ctx.R5;
                            ctx.R0 = ctx.R0 & ~ctx.R1;
                        }
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The byte scan finds the exact terminator within the word the word scan stopped
                // on, or scans the whole string when the word scan was skipped.
                while (true) {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R2, 0xD1FBD1FB);
                    ctx.Z = ctx.R0 == 0;
                    if ((ctx.Z)) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R2 = ctx.R2 + 1;
                }
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // strcpy receives the terminator's address as its destination and the saved source
                // in R1, so the copy overwrites the old terminator.
                ctx.R0 = ctx.R2;
                {
                    uint lhs = ctx.R6; uint rhs = 0; uint c = lhs + rhs;
                    ctx.N = (int)c < 0; ctx.Z = c == 0; ctx.C = c < lhs; ctx.V = (int)((lhs ^ c) & (rhs ^ c)) < 0;
                    ctx.R1 = c;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 carries the resume address with bit 0 set; if an unwind is under way and
                // cannot resume here, the method returns immediately.
                ctx.R14 = 0x080B2835; Funcs.strcpy(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B2834)) { return; }
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 0, 0, 0);
                {
                    // strcpy's result is discarded; the original destination kept in R4 is
                    // returned instead.
                    uint lhs = ctx.R4; uint rhs = 0; uint c = lhs + rhs;
                    ctx.N = (int)c < 0; ctx.Z = c == 0; ctx.C = c < lhs; ctx.V = (int)((lhs ^ c) & (rhs ^ c)) < 0;
                    ctx.R0 = c;
                }
                temp_r13_1 = ctx.R13; temp_r13_2 = temp_r13_1;
                ctx.R4 = Memory.Read32(temp_r13_2, 0x1C021C02);
                ctx.R5 = Memory.Read32(temp_r13_2 + 4, 0x1C021C02);
                ctx.R6 = Memory.Read32(temp_r13_2 + 8, 0x1C021C02);
                uint target = Memory.Read32(temp_r13_2 + 12, 0x1C021C02);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 4);
                ctx.R13 = temp_r13_1 + 16;
                Scheduler.Cycles += JumpCycles(target, true); if (unchecked ((target & ~1u) != ra)) {
                    // Only a return target inside this method's 70-byte window from 134948850
                    // throws; lower addresses wrap past the unsigned check, and other mismatches
                    // go to IndirectJump.
                    if (unchecked ((target & ~1u) - 134948850u < 70u)) { throw Recomp.JumpError ("strcat", 134948918u, target); }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
