/*
 * Runs one guest routine on the shared RecompContext registers and emulated Memory, adding to
 * Scheduler.Cycles for each block and calling Recomp.HandleEvents at entry and on every loop pass.
 * It saves R4–R7, R14 and R8–R10 on the guest stack at R13 and reserves a 264-byte frame. It then
 * must pass a chain of gates: a nonzero R3 that beats a DungeonRandInt roll, a zero byte at a
 * fixed address, a zero halfword reached through a fixed pointer, and a zero low byte from
 * GetFloorType. It counts the 32-byte entries of the table passed in R0 whose flag bytes fit a
 * pattern, shuffles a 256-byte local buffer to pick one match, then marks that entry and every
 * tile in its coordinate span through GetTileMut and GetTile. Every exit runs through End, which
 * restores the saved registers and returns or jumps to the popped address.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{

    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Inputs are read from guest registers: R0 is the table base (kept at frame offset
            /// 256), R1 the row count (moved to R8), R2 the entries per row (moved to R7) and R3
            /// the chance value (moved to R4). Rows are 15 entries of 32 bytes, so row r, column c
            /// is at base + r*480 + c*32. No result is left in R0: End overwrites it with the
            /// popped return address.
            /// </summary>
            public static void GenerateMonsterHouse(RecompContext ctx) {
                // Bit 0 is cleared so the caller's link value can be matched against the popped
                // target at the end, which decides between a plain return and Recomp.IndirectJump.
                uint returnAddress = ctx.R14 & 0xFFFF_FFFE;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 4, 4, 2, 1);
                // Events due before the body are serviced first, so the scheduler never runs late
                // by more than one block.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                // Five words go at R13-20 up to R13-4: R4 at the lowest address and R14 at the
                // highest. End pops R4–R7 and then the R14 word from this same layout, so the
                // order must stay matched.
                uint pushBase = ctx.R13 - 20;
                Memory.Write32(pushBase + 0, ctx.R4);
                Memory.Write32(pushBase + 4, ctx.R5);
                Memory.Write32(pushBase + 8, ctx.R6);
                Memory.Write32(pushBase + 12, ctx.R7);
                Memory.Write32(pushBase + 16, ctx.R14);
                // A multi-word store is charged once per block above, and SequentialSaving then
                // takes back the cycles saved by storing the words back to back.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = pushBase;
                // R8–R10 are copied into R5–R7 so that they can be pushed as the next three words;
                // End pops them into R3–R5 and moves them back into R8–R10.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                pushBase = ctx.R13 - 12;
                Memory.Write32(pushBase + 0, ctx.R5);
                Memory.Write32(pushBase + 4, ctx.R6);
                Memory.Write32(pushBase + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = pushBase;
                // The frame is 264 bytes: offsets 0–255 are a byte buffer used to pick one match,
                // 256 holds the table base from R0, and 260 holds the word read through the fixed
                // pointer in R5.
                ctx.R13 = ctx.R13 - 264;
                Memory.Write32(ctx.R13 + 256, ctx.R0);
                // The arguments move out of R0–R3 because every call below overwrites those
                // registers with its own arguments and results.
                ctx.R8 = ctx.R1;
                ctx.R7 = ctx.R2;
                ctx.R4 = ctx.R3;
                // R5 keeps the fixed pointer address for the gate that reads through it again; the
                // word loaded here is saved at offset 260 and later serves as the base for the
                // byte written at +0x3a0c for each tile.
                ctx.R5 = 0x203b418;
                ctx.R0 = Loads.Word(ctx.R5, 0x2c002c00);
                Memory.Write32(ctx.R13 + 260, ctx.R0);
                // These flags model a compare of R4 with zero; a chance of zero goes straight to
                // End without calling DungeonRandInt.
                ctx.N = (int)(ctx.R4 - 0) < 0; ctx.Z = ctx.R4 == 0; ctx.C = ctx.R4 >= 0; ctx.V = (int)((ctx.R4 ^ 0) & (ctx.R4 ^ (ctx.R4 - 0))) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto End;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 100 is passed to DungeonRandInt in R0, and the roll comes back in R0.
                ctx.R0 = 0x64;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets a return value with bit 0 set, and TryResumeAt below is given the same
                // address with bit 0 cleared.
                ctx.R14 = 0x804ef0b;
                Funcs.DungeonRandInt(ctx);
                // If a callee started unwinding and this routine is not the resume point, it
                // returns at once without running End, so the pushed words and the lowered R13 are
                // left as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ef0a)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // This is a signed compare of R4 with the roll; Z clear and N equal to V means R4
                // is greater. For example, R4 = 30 goes on with a roll of 29 but goes to End with
                // a roll of 30 or more.
                ctx.N = (int)(ctx.R4 - ctx.R0) < 0; ctx.Z = ctx.R4 == ctx.R0; ctx.C = ctx.R4 >= ctx.R0; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ (ctx.R4 - ctx.R0))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto End;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 0x202f1aa;
                // The byte at this fixed address must be zero to go on; any nonzero value goes to
                // End.
                ctx.R0 = Memory.Read8(ctx.R0, 0xd000d000);
                ctx.N = (int)(ctx.R0 - 0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 >= 0; ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto End;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // The pointer is loaded again through R5 and offset by 209 << 3 = 1672; the signed
                // halfword there must be zero to go on.
                ctx.R0 = Loads.Word(ctx.R5, 0xc900c9);
                ctx.R1 = 209;
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xd000d000);
                ctx.N = (int)(ctx.R0 - 0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 >= 0; ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto End;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804ef31;
                // GetFloorType returns in R0; shifting left by 24 keeps only its low byte, and the
                // code goes on only when that byte is zero.
                Funcs.GetFloorType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ef30)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)(ctx.R0 - 0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 >= 0; ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto End;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // In the first pass R6 counts matching entries over every row and column, and R1
                // is the row index, starting at 0.
                ctx.R6 = 0;
                ctx.R1 = 0;
                // This is a signed R1 < R8 test; a row count of zero or less skips the scan, R6
                // stays 0, and the check after the scan then goes to End.
                ctx.N = (int)(ctx.R1 - ctx.R8) < 0; ctx.V = (int)((ctx.R1 ^ ctx.R8) & (ctx.R1 ^ (ctx.R1 - ctx.R8))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                        // R2 keeps the next row index because R1 is reused below as the entry
                        // pointer.
                        ctx.R2 = ctx.R1 + 1;
                        // A per-row count in R7 of zero or less (signed) skips the column scan for
                        // this row but still advances the row.
                        ctx.N = (int)(ctx.R7 - 0) < 0; ctx.Z = ctx.R7 == 0; ctx.V = (int)((ctx.R7 ^ 0) & (ctx.R7 ^ (ctx.R7 - 0))) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            // The row offset is R1*480: (R1 << 4) - R1 gives 15*R1, and << 5
                            // multiplies by 32. For row 2 that is 30*32 = 960. The entry pointer
                            // is base + 8 + offset, so each byte offset tested below is 8 less
                            // than its place from the entry's start.
                            ctx.R0 = ctx.R1 << 4;
                            ctx.R0 = ctx.R0 - ctx.R1;
                            ctx.R0 = ctx.R0 << 5;
                            ctx.R1 = Loads.Word(ctx.R13 + 256, 0x18411841);
                            ctx.R1 = ctx.R1 + 8;
                            ctx.R1 = ctx.R0 + ctx.R1;
                            ctx.R3 = ctx.R7;
                            // R3 counts down from R7, which is known to be positive here, so this
                            // loop visits exactly R7 entries, 32 bytes apart.
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                                // An entry matches only when, from its start, bytes +8, +17, +12,
                                // +15, +16 and +9 are zero and bytes +11 and +10 are nonzero; the
                                // first test that fails skips the entry.
                                ctx.R0 = Memory.Read8(ctx.R1, 0xd115d115);
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R1 + 9, 0xd112d112);
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Memory.Read8(ctx.R1 + 3, 0xd00fd00f);
                                        ctx.Z = ctx.R0 == 0;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R1 + 2, 0xd00cd00c);
                                            ctx.Z = ctx.R0 == 0;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                ctx.R0 = Memory.Read8(ctx.R1 + 4, 0xd109d109);
                                                ctx.Z = ctx.R0 == 0;
                                                if (!ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                    ctx.R0 = Memory.Read8(ctx.R1 + 7, 0xd106d106);
                                                    ctx.Z = ctx.R0 == 0;
                                                    if (!ctx.Z) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else {
                                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                        ctx.R0 = Memory.Read8(ctx.R1 + 8, 0xd103d103);
                                                        ctx.Z = ctx.R0 == 0;
                                                        if (!ctx.Z) {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                        else {
                                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                            ctx.R0 = Memory.Read8(ctx.R1 + 1, 0xd100d100);
                                                            ctx.Z = ctx.R0 == 0;
                                                            if (!ctx.Z) {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            }
                                                            else {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                                // R6 is raised only when all eight byte tests have
                                                                // passed.
                                                                ctx.R6 = ctx.R6 + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // The pointer moves to the next 32-byte entry, and the loop ends
                                // when R3 reaches zero.
                                ctx.R1 = ctx.R1 + 32;
                                ctx.R3 = ctx.R3 - 1;
                                ctx.Z = ctx.R3 == 0;
                                if (ctx.Z) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The row index saved in R2 is restored and compared, signed, with R8.
                        ctx.R1 = ctx.R2;
                        ctx.N = (int)(ctx.R1 - ctx.R8) < 0; ctx.V = (int)((ctx.R1 ^ ctx.R8) & (ctx.R1 ^ (ctx.R1 - ctx.R8))) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // With no matching entry there is nothing to choose, so the code goes to End.
                ctx.N = (int)(ctx.R6 - 0) < 0; ctx.Z = ctx.R6 == 0; ctx.C = ctx.R6 >= 0; ctx.V = (int)((ctx.R6 ^ 0) & (ctx.R6 ^ (ctx.R6 - 0))) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto End;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                // R0 starts at R13+255 and moves down, writing zero bytes until it drops below R13
                // (compared signed), so the whole 256-byte buffer is cleared.
                ctx.R0 = ctx.R13;
                ctx.R0 = ctx.R0 + 255;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                    Memory.Write8(ctx.R0, unchecked((byte)ctx.R1));
                    ctx.R0 = ctx.R0 - 1;
                    ctx.N = (int)(ctx.R0 - ctx.R13) < 0; ctx.V = (int)((ctx.R0 ^ ctx.R13) & (ctx.R0 ^ (ctx.R0 - ctx.R13))) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R1 = ctx.R13;
                ctx.R0 = 1;
                // The buffer's first byte is set to 1, so exactly one byte in the buffer is
                // nonzero.
                Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
                // R5 starts at 63 and is reduced after each pass, and the loop exits once it is
                // negative, so there are 64 passes.
                ctx.R5 = 63;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                    // The match count in R6 is the argument to both DungeonRandInt calls; the
                    // first result is kept in R4 and the second stays in R0.
                    ctx.R0 = ctx.R6 + 0;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804efb7;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804efb6)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    ctx.R0 = ctx.R6 + 0;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804efbf;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804efbe)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 2, 2);
                    // Buffer bytes at the two returned indexes are swapped; when both indexes are
                    // equal the buffer does not change. After 64 swaps the single 1 sits wherever
                    // the swaps carried it, and that index picks which match is chosen.
                    ctx.R3 = ctx.R13;
                    ctx.R2 = ctx.R3 + ctx.R4;
                    ctx.R3 = Memory.Read8(ctx.R2, 0x18211821);
                    ctx.R4 = ctx.R13;
                    ctx.R1 = ctx.R4 + ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R1, 0x700b700b);
                    Memory.Write8(ctx.R2, unchecked((byte)ctx.R0));
                    Memory.Write8(ctx.R1, unchecked((byte)ctx.R3));
                    ctx.R5 = ctx.R5 - 1;
                    ctx.N = (int)(ctx.R5 - 0) < 0; ctx.V = (int)((ctx.R5 ^ 0) & (ctx.R5 ^ (ctx.R5 - 0))) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // In the second pass R5 counts the matches seen so far and indexes the buffer, and
                // R1 is again the row index. The pattern below is the same as in the first pass,
                // so the nth match here is the nth one counted before.
                ctx.R5 = 0;
                ctx.R1 = 0;
                ctx.N = (int)(ctx.R1 - ctx.R8) < 0; ctx.Z = ctx.R1 == ctx.R8; ctx.C = ctx.R1 >= ctx.R8; ctx.V = (int)((ctx.R1 ^ ctx.R8) & (ctx.R1 ^ (ctx.R1 - ctx.R8))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // R9 is the current row's base pointer, raised by 480 per row, and R4 is the
                    // index of the row's first entry, raised by 15 per row.
                    ctx.R6 = Loads.Word(ctx.R13 + 256, 0x24002400);
                    ctx.R9 = ctx.R6;
                    ctx.R4 = 0;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                        ctx.R3 = 0;
                        ctx.N = (int)(ctx.R3 - ctx.R7) < 0; ctx.V = (int)((ctx.R3 ^ ctx.R7) & (ctx.R3 ^ (ctx.R3 - ctx.R7))) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // R10 is the current column's byte offset within the row (R3*32), and
                            // R2 points at the entry itself, base + R4*32, moving by 32 per
                            // column. Offsets from R2 are now taken from the entry's start, with
                            // no +8.
                            ctx.R10 = ctx.R3;
                            ctx.R0 = ctx.R4 << 5;
                            ctx.R6 = Loads.Word(ctx.R13 + 256, 0x7a107a10);
                            ctx.R2 = ctx.R0 + ctx.R6;
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                                // These are the same eight tests as the first pass, checked in the
                                // same order: +8, +17, +11, +10, +12, +15, +16, +9.
                                ctx.R0 = Memory.Read8(ctx.R2 + 8, 0xd157d157);
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2 + 17, 0xd154d154);
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Memory.Read8(ctx.R2 + 11, 0xd051d051);
                                        ctx.Z = ctx.R0 == 0;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2 + 10, 0xd04ed04e);
                                            ctx.Z = ctx.R0 == 0;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                ctx.R0 = Memory.Read8(ctx.R2 + 12, 0xd14bd14b);
                                                ctx.Z = ctx.R0 == 0;
                                                if (!ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                    ctx.R0 = Memory.Read8(ctx.R2 + 15, 0xd148d148);
                                                    ctx.Z = ctx.R0 == 0;
                                                    if (!ctx.Z) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else {
                                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                        ctx.R0 = Memory.Read8(ctx.R2 + 16, 0xd145d145);
                                                        ctx.Z = ctx.R0 == 0;
                                                        if (!ctx.Z) {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                        else {
                                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                            ctx.R0 = Memory.Read8(ctx.R2 + 9, 0xd142d142);
                                                            ctx.Z = ctx.R0 == 0;
                                                            if (!ctx.Z) {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            }
                                                            else {
                                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                                                ctx.R6 = ctx.R13;
                                                                ctx.R0 = ctx.R6 + ctx.R5;
                                                                // A nonzero buffer byte at index R5 means this match
                                                                // is the chosen one; otherwise R5 is raised and the
                                                                // scan goes on.
                                                                ctx.R0 = Memory.Read8(ctx.R0, 0xd03cd03c);
                                                                ctx.Z = ctx.R0 == 0;
                                                                if (ctx.Z) {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                }
                                                                else {
                                                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 5, 0, 3);
                                                                    // Both flag writes, a 1 at the fixed byte address
                                                                    // and a 1 at entry+14, happen before the span check,
                                                                    // so they remain even when the span turns out to be
                                                                    // empty.
                                                                    ctx.R1 = 0x202f1ab;
                                                                    ctx.R0 = 1;
                                                                    Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
                                                                    ctx.R0 = 1;
                                                                    Memory.Write8(ctx.R2 + 14, unchecked((byte)ctx.R0));
                                                                    ctx.R0 = 0;
                                                                    // The first coordinate runs from the signed halfword
                                                                    // at entry+0 up to, but not including, the one at
                                                                    // entry+4. If the start is not below the end, the
                                                                    // code goes to End without touching any tile.
                                                                    ctx.R5 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x5e505e50);
                                                                    ctx.R1 = 4;
                                                                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0xda3fda3f);
                                                                    ctx.N = (int)(ctx.R5 - ctx.R0) < 0; ctx.Z = ctx.R5 == ctx.R0; ctx.C = ctx.R5 >= ctx.R0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ (ctx.R5 - ctx.R0))) < 0;
                                                                    if (ctx.N == ctx.V) {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        goto End;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                                    ctx.R2 = ctx.R10;
                                                                    ctx.R2 = ctx.R2 + ctx.R9;
                                                                    // R8 now holds the chosen entry's pointer. The row
                                                                    // counters held there and in R7 are no longer
                                                                    // needed, because every path from here goes to End.
                                                                    ctx.R8 = ctx.R2;
                                                                    // The outer loop walks the first coordinate in R5.
                                                                    // R7 carries R5+1 across the tile calls to the step
                                                                    // after the inner loop.
                                                                    while (true) {
                                                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                                                                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                                                                        ctx.R1 = ctx.R10;
                                                                        ctx.R1 = ctx.R1 + ctx.R9;
                                                                        ctx.R3 = 2;
                                                                        // The second coordinate runs from the halfword at
                                                                        // entry+2 up to, but not including, the one at
                                                                        // entry+6, and is skipped when that range is empty.
                                                                        // For halfwords 10, 5, 13, 7, tiles (10..12, 5..6)
                                                                        // are visited, which is six pairs.
                                                                        ctx.R4 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x5f885f88);
                                                                        ctx.R6 = 6;
                                                                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x42844284);
                                                                        ctx.R7 = ctx.R5 + 1;
                                                                        ctx.N = (int)(ctx.R4 - ctx.R0) < 0; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ (ctx.R4 - ctx.R0))) < 0;
                                                                        if (ctx.N == ctx.V) {
                                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        }
                                                                        else {
                                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                                            // R6 keeps the entry pointer so that the end bound
                                                                            // at +6 can be reloaded after the calls.
                                                                            ctx.R6 = ctx.R1;
                                                                            while (true) {
                                                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                                                                                // GetTileMut gets the first coordinate in R0 and the
                                                                                // second in R1, and returns a pointer in R0.
                                                                                ctx.R0 = ctx.R5;
                                                                                ctx.R1 = ctx.R4 + 0;
                                                                                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                                ctx.R14 = 0x804f063;
                                                                                Funcs.GetTileMut(ctx);
                                                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804f062)) { return; }
                                                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                                                                                // Bit 0x40 (64) is ORed into the halfword at the
                                                                                // returned pointer; the other bits are kept, and a
                                                                                // tile that already has it is unchanged.
                                                                                ctx.R2 = Loads.Halfword(ctx.R0, 0x43114311);
                                                                                ctx.R1 = 64;
                                                                                ctx.R1 = ctx.R1 | ctx.R2;
                                                                                Memory.Write16(ctx.R0, unchecked((ushort)ctx.R1));
                                                                                ctx.R0 = ctx.R5;
                                                                                ctx.R1 = ctx.R4 + 0;
                                                                                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                                ctx.R14 = 0x804f073;
                                                                                // GetTile is called with the same coordinates. Byte
                                                                                // +9 of its result is written at the saved word +
                                                                                // 0x3a0c, so after the loops that byte holds the
                                                                                // value from the last tile visited.
                                                                                Funcs.GetTile(ctx);
                                                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804f072)) { return; }
                                                                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 2, 2);
                                                                                ctx.R1 = Memory.Read8(ctx.R0 + 9, 0x4b0a4b0a);
                                                                                ctx.R2 = Loads.Word(ctx.R13 + 260, 0x18d018d0);
                                                                                ctx.R3 = 0x3a0c;
                                                                                ctx.R0 = ctx.R2 + ctx.R3;
                                                                                Memory.Write8(ctx.R0, unchecked((byte)ctx.R1));
                                                                                // The second coordinate is raised and compared,
                                                                                // signed, with the end bound reloaded from entry+6.
                                                                                ctx.R4 = ctx.R4 + 1;
                                                                                ctx.R1 = 6;
                                                                                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0xdbe9dbe9);
                                                                                ctx.N = (int)(ctx.R4 - ctx.R0) < 0; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ (ctx.R4 - ctx.R0))) < 0;
                                                                                if (ctx.N == ctx.V) {
                                                                                    break;
                                                                                }
                                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                            }
                                                                        }
                                                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                                                        // The first coordinate moves to the value kept in R7
                                                                        // and is checked against entry+4, reloaded through
                                                                        // R8.
                                                                        ctx.R5 = ctx.R7;
                                                                        ctx.R2 = ctx.R8;
                                                                        ctx.R3 = 4;
                                                                        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xdbd9dbd9);
                                                                        ctx.N = (int)(ctx.R5 - ctx.R0) < 0; ctx.Z = ctx.R5 == ctx.R0; ctx.C = ctx.R5 >= ctx.R0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ (ctx.R5 - ctx.R0))) < 0;
                                                                        if (ctx.N == ctx.V) {
                                                                            break;
                                                                        }
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    }
                                                                    // Once the span is done the routine goes to End, so
                                                                    // at most one entry is ever marked per call.
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    goto End;
                                                                }
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                                ctx.R5 = ctx.R5 + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // For an entry that failed a test or was not chosen, R10 and R2
                                // both move 32 bytes to the next column; R6 is only scratch here.
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R6 = 32;
                                ctx.R10 = ctx.R10 + ctx.R6;
                                ctx.R2 = ctx.R2 + 32;
                                ctx.R3 = ctx.R3 + 1;
                                ctx.N = (int)(ctx.R3 - ctx.R7) < 0; ctx.V = (int)((ctx.R3 ^ ctx.R7) & (ctx.R3 ^ (ctx.R3 - ctx.R7))) < 0;
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // 240 << 1 = 480 is the row stride added to R9, and R4 moves on by the 15
                        // entries of a row.
                        ctx.R0 = 240;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R9 = ctx.R9 + ctx.R0;
                        ctx.R4 = ctx.R4 + 15;
                        ctx.R1 = ctx.R1 + 1;
                        // The row loop ends once R1 is no longer below R8 (signed).
                        ctx.N = (int)(ctx.R1 - ctx.R8) < 0; ctx.Z = ctx.R1 == ctx.R8; ctx.C = ctx.R1 >= ctx.R8; ctx.V = (int)((ctx.R1 ^ ctx.R8) & (ctx.R1 ^ (ctx.R1 - ctx.R8))) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
// Every exit reaches this point: the gates, an empty match count, the end of a span, and a second
// pass that found no chosen match.
End:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // The 264-byte frame is released first, so R13 points at the three words saved
                // from R8–R10.
                ctx.R13 = ctx.R13 + 264;
                uint popBase = ctx.R13;
                // These words are read into R3–R5 and then moved into R8–R10, giving the caller
                // back its high registers.
                ctx.R3 = Memory.Read32(popBase, 0x46a146a1);
                ctx.R4 = Memory.Read32(popBase + 4, 0x46a146a1);
                ctx.R5 = Memory.Read32(popBase + 8, 0x46a146a1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                popBase = ctx.R13;
                // R4–R7 are restored from the first block pushed at entry.
                ctx.R4 = Memory.Read32(popBase, 0x47004700);
                ctx.R5 = Memory.Read32(popBase + 4, 0x47004700);
                ctx.R6 = Memory.Read32(popBase + 8, 0x47004700);
                ctx.R7 = Memory.Read32(popBase + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16;
                popBase = ctx.R13;
                // The saved R14 word is popped into R0, which is why R0 holds the return target,
                // not a result, after the call.
                ctx.R0 = Memory.Read32(popBase, 0xb5f0b5f0);
                ctx.R13 = popBase + 4;
                uint target = ctx.R0;
                // Jump cost is charged before the check; bit 0 of the target is passed as its own
                // flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // When the target equals the caller's link address with bit 0 cleared, the method
                // simply returns to its C# caller.
                if ((target & 0xFFFF_FFFE) != returnAddress) {
                    // The unsigned subtraction throws for any target in 0x804eee6 up to, but not
                    // including, 0x804f0d0, the span that holds every resume address used above.
                    // For example, 0x804ef31 gives 0x4a < 0x1ea and throws; a target below the
                    // base wraps to a huge value and falls through.
                    if ((target & 0xFFFF_FFFE) - 0x804eee6 < 0x1ea) {
                        throw Recomp.JumpError(nameof(GenerateMonsterHouse), 0x804f0ce, target);
                    }
                    // Any other mismatched target is passed to Recomp.IndirectJump with the
                    // current context.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
