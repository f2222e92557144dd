/*
 * Copies R2 bytes from R1 to R0 and returns the original R0. When the count exceeds 15 and both
 * pointers are word-aligned, it copies 16 bytes per loop pass. It then copies 4 bytes per pass
 * while more than 3 remain, and finishes byte by byte. Otherwise every byte goes through the byte
 * loop. R3 is the source cursor throughout, and R4 is the byte-loop destination cursor, taken from
 * R1 after the word loops. R5 keeps the original destination for the return value. Cycle costs are
 * added per step, and pending events are serviced whenever the count reaches Scheduler.NextEvent.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void memcpy(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint temp_r13_1 = ctx.R13; uint temp_r13_2 = temp_r13_1 + unchecked ((uint)-12);
                Memory.Write32(temp_r13_2, ctx.R4);
                Memory.Write32(temp_r13_2 + 4, ctx.R5);
                Memory.Write32(temp_r13_2 + 8, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 3);
                ctx.R13 = temp_r13_1 - 12;
                // R5 preserves the destination for the final return, while R4 and R3 become the
                // destination and source cursors.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R5;
                ctx.R3 = ctx.R1;
                {
                    // Taking the block path needs C set and Z clear, i.e. an unsigned count of at
                    // least 16; counts of 0 to 15 go straight to the byte loop.
                    var c = ctx.R2 - 15; ctx.Z = c == 0; ctx.C = ctx.R2 >= 15;
                    if ((!ctx.C || ctx.Z)) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R3;
                        // OR-ing source and destination and masking with 3 tests both pointers for
                        // word alignment at once; any misaligned pointer sends the whole copy to
                        // the byte loop.
                        ctx.R0 = ctx.R0 | ctx.R5;
                        ctx.R1 = 3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if ((!ctx.Z)) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = ctx.R5;
                            // This runs as a do-while, which is safe because entry already
                            // required at least 16 bytes. It repeats while more than 15 remain.
                            // For 37 aligned bytes it runs twice, leaving 5.
                            while (true) {
                                Scheduler.Cycles += 4 + ROMFetch(2, 0, 1, 7, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                ctx.R0 = Memory.Read32(ctx.R3, 0xCB01CB01);
                                ctx.R3 = ctx.R3 + 4;
                                Memory.Write32(ctx.R1, (uint)ctx.R0);
                                ctx.R1 = ctx.R1 + 4;
                                ctx.R0 = Memory.Read32(ctx.R3, 0xCB01CB01);
                                ctx.R3 = ctx.R3 + 4;
                                Memory.Write32(ctx.R1, (uint)ctx.R0);
                                ctx.R1 = ctx.R1 + 4;
                                ctx.R0 = Memory.Read32(ctx.R3, 0xCB01CB01);
                                ctx.R3 = ctx.R3 + 4;
                                Memory.Write32(ctx.R1, (uint)ctx.R0);
                                ctx.R1 = ctx.R1 + 4;
                                ctx.R0 = Memory.Read32(ctx.R3, 0x3A103A10);
                                ctx.R3 = ctx.R3 + 4;
                                Memory.Write32(ctx.R1, (uint)ctx.R0);
                                ctx.R1 = ctx.R1 + 4;
                                ctx.R2 = ctx.R2 - 16;
                                var c16 = ctx.R2 - 15; ctx.Z = c16 == 0; ctx.C = ctx.R2 >= 15;
                                if ((!ctx.C || ctx.Z)) {
                                    break;
                                }
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // The word loop also checks before its first pass; with 5 left it
                            // copies one word and leaves 1.
                            var c4 = ctx.R2 - 3; ctx.Z = c4 == 0; ctx.C = ctx.R2 >= 3;
                            if ((!ctx.C || ctx.Z)) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                while (true) {
                                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                    ctx.R0 = Memory.Read32(ctx.R3, 0x3A043A04);
                                    ctx.R3 = ctx.R3 + 4;
                                    Memory.Write32(ctx.R1, (uint)ctx.R0);
                                    ctx.R1 = ctx.R1 + 4;
                                    ctx.R2 = ctx.R2 - 4;
                                    var cw = ctx.R2 - 3; ctx.Z = cw == 0; ctx.C = ctx.R2 >= 3;
                                    if ((!ctx.C || ctx.Z)) {
                                        break;
                                    }
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            // The byte loop writes through R4, so R4 must take over the advanced
                            // destination cursor before the tail copy.
                            ctx.R4 = ctx.R1;
                        }
                    }
                }
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                // The count is turned into count−1 and compared against 0xFFFFFFFF (0 − 1). A zero
                // count therefore skips the byte loop entirely.
                ctx.R2 = ctx.R2 - 1;
                ctx.R0 = 1;
                ctx.R0 = 0 - ctx.R0;
                {
                    var c = ctx.R2 - ctx.R0; ctx.Z = c == 0;
                    if ((ctx.Z)) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        // The loop copies one byte per pass and stops when R2 wraps to 0xFFFFFFFF,
                        // giving exactly the original count of passes. For 3 bytes, R2 goes 2, 1,
                        // 0, then −1.
                        while (true) {
                            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.R0 = Memory.Read8(ctx.R3, 0x33013301);
                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                            ctx.R3 = ctx.R3 + 1;
                            ctx.R4 = ctx.R4 + 1;
                            ctx.R2 = ctx.R2 - 1;
                            var cb = ctx.R2 - ctx.R1; ctx.Z = cb == 0;
                            if ((ctx.Z)) {
                                break;
                            }
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 0, 0, 0);
                {
                    // The original destination saved in R5 is the return value.
                    uint lhs = ctx.R5; uint rhs = 0; uint c = lhs + rhs;
                    ctx.N = (int)c < 0; ctx.Z = c == 0; ctx.C = c < lhs; ctx.V = (int)((lhs ^ c) & (rhs ^ c)) < 0;
                    ctx.R0 = c;
                }
                temp_r13_1 = ctx.R13; temp_r13_2 = temp_r13_1;
                ctx.R4 = Memory.Read32(temp_r13_2, 0xB530B530);
                ctx.R5 = Memory.Read32(temp_r13_2 + 4, 0xB530B530);
                // The saved R14 is reloaded as the jump target; the three words are popped in push
                // order.
                uint target = Memory.Read32(temp_r13_2 + 8, 0xB530B530);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 3);
                ctx.R13 = temp_r13_1 + 12;
                Scheduler.Cycles += JumpCycles(target, true); if (unchecked ((target & ~1u) != ra)) {
                    // The unsigned subtraction wraps addresses below 134948546 to large values.
                    // Only a return target within this method's 92-byte window throws; any other
                    // mismatch is handed to IndirectJump.
                    if (unchecked ((target & ~1u) - 134948546u < 92u)) { throw Recomp.JumpError ("memcpy", 134948636u, target); }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
