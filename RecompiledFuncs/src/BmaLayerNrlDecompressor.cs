/*
 * Decodes a compressed byte stream into rows of 16-bit entries, emulating a Thumb routine on the
 * recompiled CPU context. The routine takes a table of row pointers in R0, the source stream in
 * R1, a structure pointer in R2 and a header pointer in R3. Each row is written as a run of
 * sub-rows of 64 halfwords (0x80 bytes). The first sub-row of a row is decoded as is, and each
 * later sub-row is XORed with the sub-row 0x80 bytes before it. Short sub-rows are padded with
 * zeros, and missing sub-rows are filled with zeros. Cycles are charged to the scheduler, pending
 * events are serviced at every loop head, and R0 returns the advanced source pointer before the
 * jump to the popped return address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Entered with R14 holding the return address. All results come back through ctx
        /// registers, emulated memory and the scheduler cycle count, in the same register and stack
        /// layout the native routine would leave behind.
        /// </summary>
        public static void BmaLayerNrlDecompressor(RecompContext ctx) {
            // Clearing bit 0 drops the Thumb mode bit, so the final comparison with the popped
            // return address ignores the mode.
            uint pcMasked = ctx.R14 & ~1U;
            // Each straight-line block adds its cycle cost before running. HandleEvents is called
            // whenever the running count reaches NextEvent, so scheduled events are serviced even
            // inside long decode loops.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 5, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Emulates push {r4-r7, lr}: five words are stored at ascending offsets from the
            // lowered SP, with R4 lowest and LR highest, and SP then drops by 0x14.
            uint sp = ctx.R13;
            sp -= 0x14;
            Memory.Write32(sp + 0x00, ctx.R4);
            Memory.Write32(sp + 0x04, ctx.R5);
            Memory.Write32(sp + 0x08, ctx.R6);
            Memory.Write32(sp + 0x0c, ctx.R7);
            Memory.Write32(sp + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // Thumb push takes only low registers, so R8-R10 are moved into R5-R7 and pushed as a
            // second block of three words. The epilogue pops that block through R3-R5 and moves it
            // back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            sp = ctx.R13;
            sp -= 0xc;
            Memory.Write32(sp + 0x00, ctx.R5);
            Memory.Write32(sp + 0x04, ctx.R6);
            Memory.Write32(sp + 0x08, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;
            // Reserves 16 bytes of locals. [sp+0] holds the row-pointer table (entry R0), [sp+4]
            // the structure pointer (entry R2), [sp+8] the next row index and [sp+12] the sub-row
            // counter. The two words at +8 and +12 are written before they are first read.
            ctx.R13 -= 0x10;
            sp = ctx.R13;
            Memory.Write32(sp + 0x00, ctx.R0);
            Memory.Write32(sp + 0x04, ctx.R2);
            // R9 keeps the header pointer for the whole call; its bytes at +4 and +5 are reread
            // whenever a limit is needed. R6 becomes the read cursor into the source stream and
            // only ever moves forward, by one byte per control byte and three per packed value.
            ctx.R9 = ctx.R3;
            ctx.R6 = ctx.R1;
            // R2 is the row index, starting at 0. The signed halfword at structure+0xc is the row
            // count. When the count is zero or negative, no row is touched and R0 returns the
            // source pointer unchanged.
            ctx.R2 = 0x0;
            ctx.R1 = Loads.Word(ctx.R13 + 4, 1590189768u);
            ctx.R3 = 0xc;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3674266368u);
            // lhs, rhs and diff reproduce a CMP. N is the sign of the difference and V is signed
            // overflow, so N != V means lhs < rhs as signed values and N == V means lhs >= rhs.
            // Here 0 < count enters the row loop.
            uint lhs = ctx.R2;
            uint rhs = ctx.R0;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 4, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Each outer pass handles row R2. The destination is table[R2*4], loaded into
                    // R12, which stays the single write cursor for the whole row and advances by 2
                    // per halfword stored. The table base is reloaded from [sp] each pass because
                    // R4 is reused inside the row.
                    ctx.R0 = ctx.R2 << 2;
                    ctx.R4 = Loads.Word(ctx.R13, 1744857088u);
                    ctx.R0 += ctx.R4;
                    ctx.R0 = Loads.Word(ctx.R0, 553656576u);
                    ctx.R12 = ctx.R0;
                    ctx.R1 = 0x0;
                    // R2+1 is saved at [sp+8] before R2 is reused as scratch. It is reloaded at
                    // the bottom of the pass to decide whether another row follows.
                    ctx.R2 += 1;
                    Memory.Write32(ctx.R13 + 8, ctx.R2);
                    // R1 counts the sub-rows decoded in this row, starting at 0. The header byte
                    // at +5 is the number of sub-rows to decode. If it is 0, nothing is decoded
                    // and R1 stays 0 for the zero-fill stage below.
                    ctx.R5 = ctx.R9;
                    ctx.R5 = Memory.Read8(ctx.R5 + 5, 3674266368u);
                    lhs = ctx.R1;
                    rhs = ctx.R5;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        // R10 holds the 12-bit mask 0xfff. It splits a three-byte packed value
                        // into two entries in the repeat-XOR and repeat-store commands below.
                        ctx.R0 = 0xfff;
                        ctx.R10 = ctx.R0;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // R8 counts the entries written into the current sub-row and restarts
                            // at 0 for each one. R1 is zero only for the first sub-row of the row,
                            // which takes the else branch and stores decoded values directly.
                            // Every later sub-row takes this branch and combines them with the
                            // previous sub-row.
                            ctx.R2 = 0x0;
                            ctx.R8 = ctx.R2;
                            ctx.Z = ctx.R1 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                                // R4 = R12 - 0x80 points at the matching entry one 64-halfword
                                // sub-row back. It advances in step with R12, so entry i of the
                                // new sub-row is paired with the entry 0x80 bytes before it.
                                ctx.R4 = ctx.R12;
                                ctx.R4 -= 0x80;
                                // The counter is incremented and stored at [sp+12] before R1 is
                                // overwritten with the header byte at +4. That byte is the entry
                                // limit for a sub-row, and commands are decoded while R8 is below
                                // it, comparing as signed values.
                                ctx.R1 += 0x1;
                                Memory.Write32(ctx.R13 + 12, ctx.R1);
                                ctx.R1 = ctx.R9;
                                ctx.R1 = Memory.Read8(ctx.R1 + 4, 3664632429u);
                                lhs = ctx.R8;
                                rhs = ctx.R1;
                                diff = lhs - rhs;
                                ctx.N = (int)diff < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    while (true) {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        // Each control byte c selects a command, and every command
                                        // produces entries in pairs. c 0x00-0x7F copies, c
                                        // 0x80-0xBF repeats one packed pair, and c 0xC0-0xFF reads
                                        // c-0xBF packed pairs. The Z || N != V tests are signed <=
                                        // checks, which agree with unsigned ones because c is a
                                        // zero-extended byte.
                                        ctx.R1 = Memory.Read8(ctx.R6, 700393919u);
                                        ctx.R6 += 0x1;
                                        lhs = ctx.R1;
                                        rhs = 0xbf;
                                        diff = lhs - rhs;
                                        ctx.N = (int)diff < 0;
                                        ctx.Z = diff == 0u;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            lhs = ctx.R1;
                                            rhs = 0x7f;
                                            diff = lhs - rhs;
                                            ctx.N = (int)diff < 0;
                                            ctx.Z = diff == 0u;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                // Copy command: R2 = c+1 pairs of previous-sub-row
                                                // entries are copied unchanged. For c = 5 the loop
                                                // moves 6 pairs (12 halfwords, 24 bytes) and reports
                                                // 12 entries.
                                                ctx.R3 = 0x0;
                                                ctx.R2 = ctx.R1 + 1;
                                                lhs = ctx.R3;
                                                rhs = ctx.R1;
                                                diff = lhs - rhs;
                                                ctx.N = (int)diff < 0;
                                                ctx.Z = diff == 0u;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                                if (!ctx.Z && ctx.N == ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    ctx.R3 = ctx.R2;
                                                    while (true) {
                                                        // Each pass copies two halfwords and advances both
                                                        // cursors by 4 bytes. R3 counts down and the loop
                                                        // exits at zero, so a count of c+1 always runs at
                                                        // least once.
                                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 0, 2);
                                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                            Recomp.HandleEvents(ctx);
                                                        }
                                                        ctx.R0 = Loads.Halfword(ctx.R4, 2148040712u);
                                                        ctx.R1 = ctx.R12;
                                                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                                        ctx.R4 += 0x2;
                                                        ctx.R5 = 0x2;
                                                        ctx.R12 += ctx.R5;
                                                        ctx.R0 = Loads.Halfword(ctx.R4, 2148040712u);
                                                        ctx.R1 = ctx.R12;
                                                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                                        ctx.R4 += 0x2;
                                                        ctx.R12 += ctx.R5;
                                                        ctx.R3 -= 0x1;
                                                        ctx.Z = ctx.R3 == 0u;
                                                        if (ctx.Z) {
                                                            break;
                                                        }
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                // R0 = pairs*2 is the number of entries produced; it
                                                // is added to R8 once the command branches join.
                                                ctx.R0 = ctx.R2 << 1;
                                            } else {
                                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 0, 2, 1, 2);
                                                // Repeat-XOR command for c 0x80-0xBF. Three bytes
                                                // are read little-endian into a 24-bit value v, and
                                                // R7 = c - 0x7F pairs are written, from 1 to 64. For
                                                // example, bytes 34 12 AB give v = 0xAB1234, a low
                                                // entry of 0x234 and a high entry of 0xAB1. With c =
                                                // 0x82 this pair is written three times.
                                                ctx.R2 = Memory.Read8(ctx.R6, 33554944u);
                                                ctx.R0 = Memory.Read8(ctx.R6 + 1, 1124221698u);
                                                ctx.R0 = ctx.R0 << 8;
                                                ctx.R2 = ctx.R2 | ctx.R0;
                                                ctx.R0 = Memory.Read8(ctx.R6 + 2, 1124221698u);
                                                ctx.R0 = ctx.R0 << 16;
                                                ctx.R2 = ctx.R2 | ctx.R0;
                                                ctx.R6 += 0x3;
                                                ctx.R7 = ctx.R1;
                                                ctx.R7 -= 0x7f;
                                                lhs = ctx.R1;
                                                rhs = 0x7f;
                                                diff = lhs - rhs;
                                                ctx.N = (int)diff < 0;
                                                ctx.Z = diff == 0u;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                                if (ctx.Z || ctx.N != ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                                    ctx.R5 = ctx.R2;
                                                    ctx.R3 = ctx.R10;
                                                    ctx.R5 = ctx.R5 & ctx.R3;
                                                    // v fits in 24 bits, so the arithmetic shift by 12
                                                    // acts like a logical one. Masking with 0xfff keeps
                                                    // bits 12-23 as the second entry of the pair.
                                                    ctx.R2 = (uint)((int)ctx.R2 >> 12);
                                                    ctx.R2 = ctx.R2 & ctx.R3;
                                                    ctx.R3 = ctx.R7;
                                                    while (true) {
                                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 2, 4, 0, 2);
                                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                            Recomp.HandleEvents(ctx);
                                                        }
                                                        // The same two masked values are XORed into each
                                                        // successive pair of previous-sub-row entries. The
                                                        // output therefore follows the previous sub-row even
                                                        // though v is read only once.
                                                        ctx.R1 = Loads.Halfword(ctx.R4, 1078476872u);
                                                        ctx.R0 = ctx.R5;
                                                        ctx.R0 = ctx.R0 ^ ctx.R1;
                                                        ctx.R1 = ctx.R12;
                                                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                                        ctx.R4 += 0x2;
                                                        ctx.R0 = 0x2;
                                                        ctx.R12 += ctx.R0;
                                                        ctx.R1 = Loads.Halfword(ctx.R4, 1078476872u);
                                                        ctx.R0 = ctx.R2;
                                                        ctx.R0 = ctx.R0 ^ ctx.R1;
                                                        ctx.R1 = ctx.R12;
                                                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                                        ctx.R4 += 0x2;
                                                        ctx.R0 = 0x2;
                                                        ctx.R12 += ctx.R0;
                                                        ctx.R3 -= 0x1;
                                                        ctx.Z = ctx.R3 == 0u;
                                                        if (ctx.Z) {
                                                            break;
                                                        }
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                // R0 = R7*2 entries; for c = 0x82 that is 6.
                                                ctx.R0 = ctx.R7 << 1;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R5 = ctx.R1;
                                            // Literal-XOR command for c above 0xBF. R5 = c - 0xBF
                                            // pairs, from 1 to 64, and unlike the repeat command
                                            // each pair reads its own three bytes. So c = 0xC2
                                            // consumes 9 source bytes after the control byte and
                                            // writes 6 entries.
                                            ctx.R5 -= 0xbf;
                                            lhs = ctx.R1;
                                            rhs = 0xbf;
                                            diff = lhs - rhs;
                                            ctx.N = (int)diff < 0;
                                            ctx.Z = diff == 0u;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                                ctx.R2 = 0xfff;
                                                ctx.R7 = ctx.R2;
                                                ctx.R3 = ctx.R5;
                                                while (true) {
                                                    // R7 is reused as the 0xfff mask in this path. Each
                                                    // pass writes the low 12 bits XOR the previous
                                                    // entry, then bits 12-23 XOR the next previous
                                                    // entry.
                                                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(16, 2, 6, 1, 4);
                                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                        Recomp.HandleEvents(ctx);
                                                    }
                                                    ctx.R2 = Memory.Read8(ctx.R6, 33554944u);
                                                    ctx.R0 = Memory.Read8(ctx.R6 + 1, 1124221698u);
                                                    ctx.R0 = ctx.R0 << 8;
                                                    ctx.R2 = ctx.R2 | ctx.R0;
                                                    ctx.R0 = Memory.Read8(ctx.R6 + 2, 1124221698u);
                                                    ctx.R0 = ctx.R0 << 16;
                                                    ctx.R2 = ctx.R2 | ctx.R0;
                                                    ctx.R6 += 0x3;
                                                    ctx.R0 = ctx.R2;
                                                    ctx.R0 = ctx.R0 & ctx.R7;
                                                    ctx.R1 = Loads.Halfword(ctx.R4, 1180780129u);
                                                    ctx.R0 = ctx.R0 ^ ctx.R1;
                                                    ctx.R1 = ctx.R12;
                                                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                                    ctx.R4 += 0x2;
                                                    ctx.R0 = 0x2;
                                                    ctx.R12 += ctx.R0;
                                                    ctx.R2 = (uint)((int)ctx.R2 >> 12);
                                                    ctx.R2 = ctx.R2 & ctx.R7;
                                                    ctx.R0 = Loads.Halfword(ctx.R4, 1180780129u);
                                                    ctx.R2 = ctx.R2 ^ ctx.R0;
                                                    ctx.R1 = ctx.R12;
                                                    Memory.Write16(ctx.R1, (ushort)ctx.R2);
                                                    ctx.R4 += 0x2;
                                                    ctx.R2 = 0x2;
                                                    ctx.R12 += ctx.R2;
                                                    ctx.R3 -= 0x1;
                                                    ctx.Z = ctx.R3 == 0u;
                                                    if (ctx.Z) {
                                                        break;
                                                    }
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R5 << 1;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        // After any command, R8 grows by the entries written and
                                        // the header byte at +4 is reread. The loop ends once R8
                                        // reaches or passes that limit, so a last command can
                                        // overshoot. With a limit of 64, R8 = 60 and a copy of 4
                                        // pairs, R8 ends at 68.
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R8 += ctx.R0;
                                        ctx.R2 = ctx.R9;
                                        ctx.R2 = Memory.Read8(ctx.R2 + 4, 3683769233u);
                                        lhs = ctx.R8;
                                        rhs = ctx.R2;
                                        diff = lhs - rhs;
                                        ctx.N = (int)diff < 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                        if (ctx.N == ctx.V) {
                                            break;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            } else {
                                // First sub-row of a row: the counter at [sp+12] is set to 1
                                // directly. The same three command ranges are decoded, but with no
                                // previous sub-row to combine with.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                                ctx.R3 = 0x1;
                                Memory.Write32(ctx.R13 + 12, ctx.R3);
                                ctx.R4 = ctx.R9;
                                ctx.R4 = Memory.Read8(ctx.R4 + 4, 3674266368u);
                                lhs = ctx.R1;
                                rhs = ctx.R4;
                                diff = lhs - rhs;
                                ctx.N = (int)diff < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                if (ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    while (true) {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        ctx.R1 = Memory.Read8(ctx.R6, 700393919u);
                                        ctx.R6 += 0x1;
                                        lhs = ctx.R1;
                                        rhs = 0xbf;
                                        diff = lhs - rhs;
                                        ctx.N = (int)diff < 0;
                                        ctx.Z = diff == 0u;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            lhs = ctx.R1;
                                            rhs = 0x7f;
                                            diff = lhs - rhs;
                                            ctx.N = (int)diff < 0;
                                            ctx.Z = diff == 0u;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                ctx.R3 = 0x0;
                                                // Zero command for c up to 0x7F: c+1 pairs of zero
                                                // halfwords are written, because R1 is cleared
                                                // before the loop. The R0 = pairs*2 result matches
                                                // the copy command.
                                                ctx.R0 = ctx.R1 + 1;
                                                lhs = ctx.R3;
                                                rhs = ctx.R1;
                                                diff = lhs - rhs;
                                                ctx.N = (int)diff < 0;
                                                ctx.Z = diff == 0u;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                                if (!ctx.Z && ctx.N == ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    ctx.R1 = 0x0;
                                                    ctx.R3 = ctx.R0;
                                                    while (true) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                            Recomp.HandleEvents(ctx);
                                                        }
                                                        ctx.R2 = ctx.R12;
                                                        Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                                        ctx.R4 = 0x2;
                                                        ctx.R12 += ctx.R4;
                                                        ctx.R5 = ctx.R12;
                                                        Memory.Write16(ctx.R5, (ushort)ctx.R1);
                                                        ctx.R12 += ctx.R4;
                                                        ctx.R3 -= 0x1;
                                                        ctx.Z = ctx.R3 == 0u;
                                                        if (ctx.Z) {
                                                            break;
                                                        }
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R0 << 1;
                                            } else {
                                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 0, 2, 1, 2);
                                                // Repeat-store command: one packed value gives R0
                                                // (low 12 bits) and R1 (bits 12-23), and the pair is
                                                // stored c - 0x7F times. For example, c = 0x80
                                                // stores it once.
                                                ctx.R2 = Memory.Read8(ctx.R6, 33554944u);
                                                ctx.R0 = Memory.Read8(ctx.R6 + 1, 1124221698u);
                                                ctx.R0 = ctx.R0 << 8;
                                                ctx.R2 = ctx.R2 | ctx.R0;
                                                ctx.R0 = Memory.Read8(ctx.R6 + 2, 1124221698u);
                                                ctx.R0 = ctx.R0 << 16;
                                                ctx.R2 = ctx.R2 | ctx.R0;
                                                ctx.R6 += 0x3;
                                                ctx.R4 = ctx.R1;
                                                ctx.R4 -= 0x7f;
                                                lhs = ctx.R1;
                                                rhs = 0x7f;
                                                diff = lhs - rhs;
                                                ctx.N = (int)diff < 0;
                                                ctx.Z = diff == 0u;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                                if (ctx.Z || ctx.N != ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                                    ctx.R0 = ctx.R2;
                                                    ctx.R1 = ctx.R10;
                                                    ctx.R0 = ctx.R0 & ctx.R1;
                                                    // The shift and mask match the XOR path, but the
                                                    // halves are stored as they are, since there is no
                                                    // previous sub-row yet.
                                                    ctx.R1 = (uint)((int)ctx.R2 >> 12);
                                                    ctx.R2 = ctx.R10;
                                                    ctx.R1 = ctx.R1 & ctx.R2;
                                                    ctx.R3 = ctx.R4;
                                                    while (true) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                            Recomp.HandleEvents(ctx);
                                                        }
                                                        ctx.R5 = ctx.R12;
                                                        Memory.Write16(ctx.R5, (ushort)ctx.R0);
                                                        ctx.R2 = 0x2;
                                                        ctx.R12 += ctx.R2;
                                                        ctx.R5 = ctx.R12;
                                                        Memory.Write16(ctx.R5, (ushort)ctx.R1);
                                                        ctx.R12 += ctx.R2;
                                                        ctx.R3 -= 0x1;
                                                        ctx.Z = ctx.R3 == 0u;
                                                        if (ctx.Z) {
                                                            break;
                                                        }
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R4 << 1;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R2 = ctx.R1;
                                            ctx.R2 -= 0xbf;
                                            lhs = ctx.R1;
                                            rhs = 0xbf;
                                            diff = lhs - rhs;
                                            ctx.N = (int)diff < 0;
                                            ctx.Z = diff == 0u;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                                ctx.R5 = 0xfff;
                                                ctx.R4 = ctx.R5;
                                                ctx.R3 = ctx.R2;
                                                while (true) {
                                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 2, 4, 1, 2);
                                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                        Recomp.HandleEvents(ctx);
                                                    }
                                                    // Literal-store command: each of the c - 0xBF pairs
                                                    // reads three bytes and stores the two 12-bit halves
                                                    // directly, low half first.
                                                    ctx.R1 = Memory.Read8(ctx.R6, 33554944u);
                                                    ctx.R0 = Memory.Read8(ctx.R6 + 1, 1124156161u);
                                                    ctx.R0 = ctx.R0 << 8;
                                                    ctx.R1 = ctx.R1 | ctx.R0;
                                                    ctx.R0 = Memory.Read8(ctx.R6 + 2, 1124156161u);
                                                    ctx.R0 = ctx.R0 << 16;
                                                    ctx.R1 = ctx.R1 | ctx.R0;
                                                    ctx.R6 += 0x3;
                                                    ctx.R0 = ctx.R1;
                                                    ctx.R0 = ctx.R0 & ctx.R4;
                                                    ctx.R5 = ctx.R12;
                                                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                                                    ctx.R0 = 0x2;
                                                    ctx.R12 += ctx.R0;
                                                    ctx.R1 = (uint)((int)ctx.R1 >> 12);
                                                    ctx.R1 = ctx.R1 & ctx.R4;
                                                    ctx.R5 = ctx.R12;
                                                    Memory.Write16(ctx.R5, (ushort)ctx.R1);
                                                    ctx.R12 += ctx.R0;
                                                    ctx.R3 -= 0x1;
                                                    ctx.Z = ctx.R3 == 0u;
                                                    if (ctx.Z) {
                                                        break;
                                                    }
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R2 << 1;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        // Same accounting as the XOR path: entries are added to R8
                                        // and compared with the header byte at +4.
                                        ctx.R8 += ctx.R0;
                                        ctx.R0 = ctx.R9;
                                        ctx.R0 = Memory.Read8(ctx.R0 + 4, 3684948899u);
                                        lhs = ctx.R8;
                                        rhs = ctx.R0;
                                        diff = lhs - rhs;
                                        ctx.N = (int)diff < 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                        if (ctx.N == ctx.V) {
                                            break;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Padding: if at most 0x3F entries were written, zero halfwords are
                            // appended until R8 exceeds 0x3F. A sub-row that stopped at 60 entries
                            // gets 4 zeros, one at 64 or more gets none, and R12 then stays where
                            // the last command left it.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R3 = ctx.R8;
                            lhs = ctx.R3;
                            rhs = 0x3f;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R0 = 0x0;
                                while (true) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    ctx.R4 = ctx.R12;
                                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                                    ctx.R5 = 0x2;
                                    ctx.R12 += ctx.R5;
                                    ctx.R1 = 0x1;
                                    ctx.R8 += ctx.R1;
                                    ctx.R2 = ctx.R8;
                                    lhs = ctx.R2;
                                    rhs = 0x3f;
                                    diff = lhs - rhs;
                                    ctx.N = (int)diff < 0;
                                    ctx.Z = diff == 0u;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                            // The counter is reloaded from [sp+12] and compared with the header
                            // byte at +5. The loop exits once all sub-rows are done; otherwise it
                            // continues with R1 nonzero, so each sub-row after the first takes the
                            // XOR path.
                            ctx.R1 = Loads.Word(ctx.R13 + 12, 2036037979u);
                            ctx.R3 = ctx.R9;
                            ctx.R3 = Memory.Read8(ctx.R3 + 5, 3657488896u);
                            lhs = ctx.R1;
                            rhs = ctx.R3;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // Fill stage: the signed halfword at structure+0x10 is the number of sub-rows
                    // each row should reach. While the counter R1 is below it, whole sub-rows of
                    // zeros are appended. With 3 decoded sub-rows and a total of 5, two zero
                    // sub-rows (256 bytes) follow.
                    ctx.R4 = Loads.Word(ctx.R13 + 4, 1600151392u);
                    ctx.R5 = 0x10;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 3658799636u);
                    lhs = ctx.R1;
                    rhs = ctx.R0;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0x0;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // The counter is incremented and saved at [sp+12] before the inner
                            // loop, because R1 is reused there as a store address.
                            ctx.R1 += 0x1;
                            Memory.Write32(ctx.R13 + 12, ctx.R1);
                            // R8 starts at 0x3F and drops by one after each zero store (R2 holds
                            // the zero). The loop stops when R8 goes negative, so each pass writes
                            // exactly 64 halfwords.
                            ctx.R0 = 0x3f;
                            ctx.R8 = ctx.R0;
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R1 = ctx.R12;
                                Memory.Write16(ctx.R1, (ushort)ctx.R2);
                                ctx.R3 = 0x2;
                                ctx.R12 += ctx.R3;
                                ctx.R4 = 0x1;
                                // 0 - 1 wraps to 0xFFFFFFFF, so adding R4 to R8 subtracts one.
                                ctx.R4 = 0u - ctx.R4;
                                ctx.R8 += ctx.R4;
                                ctx.R5 = ctx.R8;
                                lhs = ctx.R5;
                                rhs = 0x0;
                                diff = lhs - rhs;
                                ctx.N = (int)diff < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                if (ctx.N != ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                            // The counter and the total are both reloaded from memory for the loop
                            // test, because R0-R5 were reused by the store loop.
                            ctx.R1 = Loads.Word(ctx.R13 + 12, 605037584u);
                            ctx.R3 = Loads.Word(ctx.R13 + 4, 1595432728u);
                            ctx.R4 = 0x10;
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 3689667563u);
                            lhs = ctx.R1;
                            rhs = ctx.R0;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                    // Row loop test: the saved next-row index at [sp+8] is compared with the row
                    // count at structure+0xc. While it is smaller, the outer loop continues with
                    // R2 holding that index.
                    ctx.R2 = Loads.Word(ctx.R13 + 8, 554443020u);
                    ctx.R5 = Loads.Word(ctx.R13 + 4, 1583898216u);
                    ctx.R1 = 0xc;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3657488896u);
                    lhs = ctx.R2;
                    rhs = ctx.R0;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // Return value: R0 = R6, the source cursor just past the last byte consumed. It is
            // computed as an add of 0, so N and Z follow the pointer while C and V end up clear.
            uint source = ctx.R6;
            uint addend = 0x0;
            uint sum = source + addend;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < source;
            ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
            ctx.R0 = sum;
            // The epilogue undoes the prologue in reverse. It drops the 16 bytes of locals, pops
            // three words into R3-R5 and moves them back into R8-R10, then pops R4-R7. R3 is left
            // holding the restored R8 value.
            ctx.R13 += 0x10;
            sp = ctx.R13;
            ctx.R3 = Memory.Read32(sp + 0x00, 1184974497u);
            ctx.R4 = Memory.Read32(sp + 0x04, 1184974497u);
            ctx.R5 = Memory.Read32(sp + 0x08, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 0xc;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp + 0x00, 1191724808u);
            ctx.R5 = Memory.Read32(sp + 0x04, 1191724808u);
            ctx.R6 = Memory.Read32(sp + 0x08, 1191724808u);
            ctx.R7 = Memory.Read32(sp + 0x0c, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 0x10;
            sp = ctx.R13;
            // The saved LR is popped into R1 and used as the branch target, with SP ending 0x24
            // above its value before the locals were freed.
            ctx.R1 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 0x4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address (ignoring the Thumb bit) needs no action,
            // and control simply returns to the C# caller. A different target inside the 628-byte
            // window starting at 134887690 raises a jump error, and any other target is dispatched
            // through IndirectJump.
            if ((target & ~1U) != pcMasked) {
                if ((target & ~1U) - 134887690u < 628u) {
                    throw Recomp.JumpError("BmaLayerNrlDecompressor", 134888316u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
