/*
 * Fills R2 bytes at R0 with the low byte of R1 and returns the original R0. When the count exceeds
 * 3 and the destination is word-aligned, the byte is replicated into a 32-bit pattern. The pattern
 * is stored 16 bytes per pass while more than 15 remain, then 4 bytes per pass while more than 3
 * remain. Any remainder, or the whole fill when unaligned or short, goes through a byte loop. R1
 * is the word-store cursor and R3 the byte cursor, and R5 keeps the destination for the return.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void memset(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint temp_r13_1 = ctx.R13; uint temp_r13_2 = temp_r13_1 + unchecked ((uint)-12);
                Memory.Write32(temp_r13_2, ctx.R4);
                Memory.Write32(temp_r13_2 + 4, ctx.R5);
                Memory.Write32(temp_r13_2 + 8, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 3);
                ctx.R13 = temp_r13_1 - 12;
                // R5 holds the destination for the return value, R4 the fill value and R3 the byte
                // cursor used if the aligned path is skipped.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R3 = ctx.R5;
                {
                    // The aligned path needs an unsigned count of at least 4; 0 to 3 bytes go
                    // straight to the byte loop.
                    var c = ctx.R2 - 3; ctx.Z = c == 0; ctx.C = ctx.R2 >= 3;
                    if ((!ctx.C || ctx.Z)) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 3;
                        // Only the destination's alignment matters here, since there is no source;
                        // a nonzero low two bits means byte-by-byte filling.
                        ctx.R0 = ctx.R0 & ctx.R5;
                        ctx.Z = ctx.R0 == 0;
                        if ((!ctx.Z)) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(9, 0, 0, 0, 0);
                            ctx.R1 = ctx.R5;
                            ctx.R0 = 255;
                            // Masking to 255 keeps the pattern to the low byte. For R1 = 0x1AB, R4
                            // becomes 0xAB, R3 becomes 0xABAB after the first shift-and-OR, then
                            // 0xABABABAB.
                            ctx.R4 = ctx.R4 & ctx.R0;
                            ctx.R3 = ctx.R4 << 8;
                            ctx.R3 = ctx.R3 | ctx.R4;
                            ctx.R0 = ctx.R3 << 16;
                            ctx.R3 = ctx.R3 | ctx.R0;
                            // The 16-byte loop is entered only when more than 15 bytes remain; its
                            // own test runs after each pass.
                            var c15 = ctx.R2 - 15; ctx.Z = c15 == 0; ctx.C = ctx.R2 >= 15;
                            if ((!ctx.C || ctx.Z)) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                while (true) {
                                    Scheduler.Cycles += ROMFetch(2, 1, 1, 3, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                    Memory.Write32(ctx.R1, (uint)ctx.R3);
                                    ctx.R1 = ctx.R1 + 4;
                                    Memory.Write32(ctx.R1, (uint)ctx.R3);
                                    ctx.R1 = ctx.R1 + 4;
                                    Memory.Write32(ctx.R1, (uint)ctx.R3);
                                    ctx.R1 = ctx.R1 + 4;
                                    Memory.Write32(ctx.R1, (uint)ctx.R3);
                                    ctx.R1 = ctx.R1 + 4;
                                    ctx.R2 = ctx.R2 - 16;
                                    var c16 = ctx.R2 - 15; ctx.Z = c16 == 0; ctx.C = ctx.R2 >= 15;
                                    if ((!ctx.C || ctx.Z)) {
                                        break;
                                    }
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            // The word loop tests before storing, so it also handles counts that
                            // skipped the 16-byte loop. For 22 aligned bytes, one 16-byte pass
                            // leaves 6, one word store leaves 2, and the byte loop writes the last
                            // 2.
                            while (true) {
                                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                var c4 = ctx.R2 - 3; ctx.Z = c4 == 0; ctx.C = ctx.R2 >= 3;
                                if (!(ctx.C && !ctx.Z)) {
                                    break;
                                }
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                Memory.Write32(ctx.R1, (uint)ctx.R3);
                                ctx.R1 = ctx.R1 + 4;
                                ctx.R2 = ctx.R2 - 4;
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // The byte loop writes through R3, so it takes over the advanced word
                            // cursor here, replacing the pattern value.
                            ctx.R3 = ctx.R1;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // R0 captures the count before the decrement, so the loop makes exactly count
                // passes. For 3, R0 is 3, 2, 1, then 0 ends it. A zero count writes nothing.
                while (true) {
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2;
                    ctx.R2 = ctx.R2 - 1;
                    ctx.Z = ctx.R0 == 0;
                    if ((ctx.Z)) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // On the unaligned or short path R4 was never masked, but the byte cast keeps
                    // only its low 8 bits, so the written value matches the aligned path.
                    Memory.Write8(ctx.R3, (byte)ctx.R4);
                    ctx.R3 = ctx.R3 + 1;
                }
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 0, 0, 0);
                {
                    // The untouched destination in R5 becomes the return value.
                    uint lhs = ctx.R5; uint rhs = 0; uint c = lhs + rhs;
                    ctx.N = (int)c < 0; ctx.Z = c == 0; ctx.C = c < lhs; ctx.V = (int)((lhs ^ c) & (rhs ^ c)) < 0;
                    ctx.R0 = c;
                }
                temp_r13_1 = ctx.R13; temp_r13_2 = temp_r13_1;
                ctx.R4 = Memory.Read32(temp_r13_2, 0xB40CB40C);
                ctx.R5 = Memory.Read32(temp_r13_2 + 4, 0xB40CB40C);
                uint target = Memory.Read32(temp_r13_2 + 8, 0xB40CB40C);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 3);
                ctx.R13 = temp_r13_1 + 12;
                Scheduler.Cycles += JumpCycles(target, true); if (unchecked ((target & ~1u) != ra)) {
                    // Only a return target inside this method's 80-byte window starting at
                    // 134948642 throws. The unsigned subtraction wraps lower addresses so they
                    // pass, and any other mismatch goes to IndirectJump.
                    if (unchecked ((target & ~1u) - 134948642u < 80u)) { throw Recomp.JumpError ("memset", 134948720u, target); }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
