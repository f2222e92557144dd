/*
 * Writes the top border of a window as 16-bit entries in a grid at base + row*64 + column*2. The
 * entry function saves registers on the emulated stack and gathers its arguments: a record pointer
 * in R0, a row in R1, a grid base in R2 and a byte flag in R3. It then calls
 * PutWindowTopBorderTilemapTiles, which checks the row and a style value read from the record. The
 * style indexes an eight-word table in memory that picks one of five targets: one writes nothing,
 * and the others write a first entry, a run sized by a halfword in the record, and a closing
 * entry, some also filling a row 2048 bytes further on. Edge and LastTile are shared tails that
 * store the closing entry, and the grid base travels only through the stack slot at R13. Cycles
 * are charged to Scheduler throughout, and pending events are handled when the count reaches
 * NextEvent, including inside every loop.
 */
namespace RecompiledFuncs;

using AGBModern;
using System;
using System.Numerics;
using System.Runtime;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Keeps the emulated calling convention: arguments arrive in R0-R3, the work is done by
        /// memory writes only, and on exit R4-R10 and R13 are restored and control returns through
        /// the popped link value.
        /// </summary>
        public static void PutWindowTopBorderTilemap(LibRecomp.RecompContext ctx) {
            // The return address with the Thumb bit cleared, compared at the end against the
            // popped target to decide whether an indirect jump is needed.
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 3, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            // Pushes R4-R7 and R14 as five words below R13, lowest register at the lowest address;
            // the reads near the end take them back in the same order.
            Memory.Write32(temp_r13 - 20, ctx.R4);
            Memory.Write32(temp_r13 - 20 + 4, ctx.R5);
            Memory.Write32(temp_r13 - 20 + 8, ctx.R6);
            Memory.Write32(temp_r13 - 20 + 12, ctx.R7);
            Memory.Write32(temp_r13 - 20 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13 - 20, 5);
            ctx.R13 = temp_r13 - 20;
            // R8-R10 are copied through R5-R7 and pushed as a second group because the drawing
            // code uses R8, R9, R10 and R12 as scratch; this group is popped before R4-R7.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint temp_r13_2 = ctx.R13;
            Memory.Write32(temp_r13_2 - 12, ctx.R5);
            Memory.Write32(temp_r13_2 - 12 + 4, ctx.R6);
            Memory.Write32(temp_r13_2 - 12 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2 - 12, 3);
            ctx.R13 = temp_r13_2 - 12;
            // Reserves one word that holds the grid base from R2. Every drawing case reads it back
            // through Loads.Word(ctx.R13), so the slot must stay in place until Tiles returns.
            ctx.R13 -= 4;
            ctx.R6 = ctx.R0;
            // R6 keeps the record pointer from R0 and R4 the row from R1 when Tiles starts.
            ctx.R4 = ctx.R1;
            Memory.Write32(ctx.R13, ctx.R2);
            // Shifting left then right by 24 keeps only the low byte of R3, e.g. 0x1FF becomes
            // 0xFF. R9 is only tested for zero, in the first drawing case, to choose alternate
            // lower entries.
            ctx.R3 <<= 24;
            ctx.R3 >>= 24;
            ctx.R9 = ctx.R3;
            ctx.R1 = 0;
            // R1 is zeroed to serve as the offset, so the starting column is one less than the
            // signed halfword at offset 0 of the record, e.g. 5 gives column 4.
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 740043804u);
            ctx.R3 = ctx.R0 - 1;
            PutWindowTopBorderTilemapTiles(ctx);
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the reserved word, then pops three saved words into R8, R9, R10 and four into
            // R4-R7, mirroring the two pushes.
            ctx.R13 = ctx.R13 + 4;
            uint temp_r13_3 = ctx.R13;
            ctx.R3 = Memory.Read32(temp_r13_3, 1184974497u);
            ctx.R4 = Memory.Read32(temp_r13_3 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(temp_r13_3 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_3, 3);
            ctx.R13 = temp_r13_3 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint temp_r13_4 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_r13_4, 1191200512u);
            ctx.R5 = Memory.Read32(temp_r13_4 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(temp_r13_4 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(temp_r13_4 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 4);
            ctx.R13 = temp_r13_4 + 16;
            uint temp_r13_5 = ctx.R13;
            // Pops the saved R14 into R0 and branches to it.
            ctx.R0 = Memory.Read32(temp_r13_5, 0u);
            ctx.R13 = temp_r13_5 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Reaching the captured return address ends the call normally. Any other target is
            // dispatched indirectly, except one inside the 590-byte window starting at 134244222,
            // which raises a jump error.
            if ((target & ~1u) != ra) {
                if ((target & ~1u) - 134244222u < 590u) throw Recomp.JumpError("PutWindowTopBorderTilemap", 134244796u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Inputs are R3 for the starting column, R4 for the row, R6 for the record pointer, R9 for
        /// the flag and [R13] for the grid base. R3 advances by one for each column written.
        /// </summary>
        private static void PutWindowTopBorderTilemapTiles(LibRecomp.RecompContext ctx) {
            { uint _x = ctx.R4, _y = 28, _res = _x - _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _x >= _y; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
            if (!(ctx.Z || ctx.N != ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint _x = ctx.R4, _y = 0, _res = _x - _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _x >= _y; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The style is the word at offset 12 of the record. The unsigned C && !Z test rejects
            // anything above 7, which also rejects values that are negative when read as signed.
            ctx.R0 = Loads.Word(ctx.R6 + 12, 3640711424u);
            { uint _x = ctx.R0, _y = 7, _res = _x - _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _x >= _y; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Each style indexes a four-byte entry of the table at 134244284, e.g. style 2 reads
            // the word at 134244292. The loaded value is a code address whose bit 0 is masked
            // before it is matched to a case.
            ctx.R0 <<= 2;
            ctx.R1 = 134244284;
            { uint _x = ctx.R0, _y = ctx.R1, _res = _x + _y; ctx.Z = _res == 0; ctx.C = _res < _x; ctx.N = (int)_res < 0; ctx.V = ((int)(_x ^ _res) & (int)(_y ^ _res)) < 0; }
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 1740400572u);
            uint caseTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // An address that matches no case throws a switch error instead of drawing.
            switch (caseTarget & ~1u) {
            // Draws two rows. The top row gets 62168, a run of 62169 and a closing 63192. The row
            // 2048 bytes further gets 62171 under the run, and its first and last entries depend
            // on R9: 62171 for zero, otherwise 62099 and 63123.
            case 134244316:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 3, 0, 2);
                // The address is base + row*64 + column*2, e.g. row 3, column 4 gives base + 200;
                // R5 keeps row*64 so the address can be rebuilt later.
                ctx.R1 = ctx.R3 << 1;
                ctx.R2 = ctx.R4 << 6;
                ctx.R4 = Loads.Word(ctx.R13, 403249161u);
                ctx.R0 = ctx.R2 + ctx.R4;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R7 = 62168;
                ctx.R0 = ctx.R7;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R5 = ctx.R2;
                ctx.R0 = ctx.R9;
                { uint _val = ctx.R0; ctx.Z = _val == 0; }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // 128 << 4 = 2048, so the lower entry lands at the same column 2048 bytes
                    // beyond the upper one.
                    ctx.R7 = 128;
                    ctx.R7 <<= 4;
                    ctx.R1 = ctx.R1 + ctx.R7;
                    ctx.R2 = 62171;
                    ctx.R0 = ctx.R2;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R2 = 128;
                    ctx.R2 <<= 4;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R4 = 62099;
                    ctx.R0 = ctx.R4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R3 = ctx.R3 + 1;
                // R4 changes from row to a run counter starting at 0. The run width is the signed
                // halfword at offset 4 of the record, and a width of 0 or less skips the loop.
                ctx.R4 = 0;
                ctx.R7 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 3659192858u);
                { uint _x = ctx.R4, _y = ctx.R0, _res = _x - _y; ctx.N = (int)_res < 0; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R1 walks the upper row and R2 the lower row in step. Each pass writes one
                    // entry to each, advances both by two bytes and moves the column on by one.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 2, 4, 0, 4);
                    ctx.R0 = 62169;
                    ctx.R8 = ctx.R0;
                    ctx.R0 = ctx.R3 << 1;
                    ctx.R2 = Loads.Word(ctx.R13, 20906303u);
                    ctx.R7 = 128;
                    ctx.R7 <<= 4;
                    ctx.R1 = ctx.R2 + ctx.R7;
                    ctx.R1 = ctx.R5 + ctx.R1;
                    ctx.R2 = ctx.R0 + ctx.R1;
                    ctx.R7 = Loads.Word(ctx.R13, 406919233u);
                    ctx.R1 = ctx.R5 + ctx.R7;
                    ctx.R1 = ctx.R0 + ctx.R1;
                    ctx.R0 = 62171;
                    ctx.R12 = ctx.R0;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
                        // Events are serviced on every pass, so a long run cannot hold back
                        // pending events.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R7 = ctx.R8;
                        Memory.Write16(ctx.R1, (ushort)ctx.R7);
                        ctx.R0 = ctx.R12;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2;
                        ctx.R1 = ctx.R1 + 2;
                        ctx.R3 = ctx.R3 + 1;
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R0 = 4;
                        // The width is reloaded each pass and compared signed with the counter,
                        // and the loop stops once the counter reaches it, so width 2 writes two
                        // pairs. R10 is overwritten here and restored from the stack by the entry
                        // function.
                        ctx.R7 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 1163150676u);
                        ctx.R10 = ctx.R7;
                        { uint _x = ctx.R4, _y = ctx.R10, _res = _x - _y; ctx.N = (int)_res < 0; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
                        if (ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The closing address is rebuilt from R5, [R13] and the advanced column, so it
                // lands just past the run.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 0, 2);
                ctx.R0 = ctx.R3 << 1;
                ctx.R2 = Loads.Word(ctx.R13, 406919233u);
                ctx.R1 = ctx.R5 + ctx.R2;
                ctx.R1 = ctx.R0 + ctx.R1;
                ctx.R4 = 63192;
                ctx.R0 = ctx.R4;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // R9 is still the byte flag here, because this case never writes it.
                ctx.R7 = ctx.R9;
                { uint _val = ctx.R7; ctx.Z = _val == 0; }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                    ctx.R4 = 128;
                    ctx.R4 <<= 4;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.R7 = 62171;
                    { uint _x = ctx.R7, _y = 0, _res = _x + _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _x; ctx.V = ((int)(_x ^ _res) & (int)(_y ^ _res)) < 0; }
                    ctx.R0 = ctx.R7 + 0;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                    ctx.R0 = 128;
                    ctx.R0 <<= 4;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = 63123;
                    { uint _x = ctx.R2, _y = 0, _res = _x + _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _x; ctx.V = ((int)(_x ^ _res) & (int)(_y ^ _res)) < 0; }
                    ctx.R0 = ctx.R2 + 0;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                break;
            // Draws two rows without testing the flag. The top row gets 62184, a run of 62185 and
            // a closing 63208, and the lower row, 2048 bytes on, gets 62171 at every column.
            case 134244508:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(13, 4, 6, 0, 4);
                ctx.R1 = ctx.R3 << 1;
                ctx.R2 = ctx.R4 << 6;
                ctx.R0 = Loads.Word(ctx.R13, 1183073924u);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R12 = ctx.R0;
                ctx.R1 = ctx.R1 + ctx.R12;
                ctx.R4 = 62184;
                ctx.R0 = ctx.R4;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R7 = 128;
                ctx.R7 <<= 4;
                ctx.R8 = ctx.R7;
                ctx.R1 = ctx.R1 + ctx.R8;
                ctx.R0 = 62171;
                // R9 is overwritten with 62171, so the flag plays no part in this case; the loop
                // reuses the value as its lower entry.
                ctx.R9 = ctx.R0;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R3 = ctx.R3 + 1;
                ctx.R4 = 0;
                ctx.R1 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1115964036u);
                ctx.R5 = ctx.R2;
                { uint _x = ctx.R4, _y = ctx.R0, _res = _x - _y; ctx.N = (int)_res < 0; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    ctx.R2 = 62185;
                    ctx.R10 = ctx.R2;
                    ctx.R1 = ctx.R3 << 1;
                    ctx.R0 = Loads.Word(ctx.R13, 405280808u);
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R0 = ctx.R5 + ctx.R0;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    // R12 (base + row*64) becomes the upper-row pointer, then is reused to hold
                    // the lower entry value.
                    ctx.R1 = ctx.R1 + ctx.R12;
                    ctx.R12 = ctx.R9;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R7 = ctx.R10;
                        Memory.Write16(ctx.R1, (ushort)ctx.R7);
                        ctx.R0 = ctx.R12;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2;
                        ctx.R1 = ctx.R1 + 2;
                        ctx.R3 = ctx.R3 + 1;
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R0 = 4;
                        ctx.R7 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 1162102084u);
                        ctx.R8 = ctx.R7;
                        { uint _x = ctx.R4, _y = ctx.R8, _res = _x - _y; ctx.N = (int)_res < 0; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
                        if (ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Writes the upper closing entry, then moves R0 2048 bytes on and sets R1 to 62171
                // for the lower one.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 4, 0, 3);
                ctx.R0 = ctx.R3 << 1;
                ctx.R2 = Loads.Word(ctx.R13, 406853696u);
                ctx.R1 = ctx.R5 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = 63208;
                ctx.R1 = ctx.R4;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R7 = 128;
                ctx.R7 <<= 4;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R2 = 62171;
                { uint _x = ctx.R2, _y = 0, _res = _x + _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _x; ctx.V = ((int)(_x ^ _res) & (int)(_y ^ _res)) < 0; }
                ctx.R1 = ctx.R2 + 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // LastTile stores R1 at R0, which puts 62171 in the lower closing column.
                PutWindowTopBorderTilemapLastTile(ctx);
                break;
            // Draws one row only: 62172, a run of 62173 and a closing 63196 at base + row*64, with
            // nothing written 2048 bytes on.
            case 134244640:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 0, 3);
                ctx.R0 = ctx.R3 << 1;
                ctx.R2 = ctx.R4 << 6;
                ctx.R4 = Loads.Word(ctx.R13, 1185171108u);
                ctx.R4 = ctx.R4 + ctx.R2;
                ctx.R12 = ctx.R4;
                ctx.R0 = ctx.R0 + ctx.R12;
                ctx.R7 = 62172;
                ctx.R1 = ctx.R7;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R3 = ctx.R3 + 1;
                ctx.R1 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 671098880u);
                ctx.R5 = ctx.R2;
                { uint _x = ctx.R0, _y = 0, _res = _x - _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Counts R4 down from the width to zero with one entry per pass, so a positive
                    // width writes exactly that many entries, e.g. width 3 writes three 62173
                    // entries.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R2 = 62173;
                    ctx.R1 = ctx.R2;
                    ctx.R4 = ctx.R0;
                    ctx.R0 = ctx.R3 << 1;
                    ctx.R0 = ctx.R0 + ctx.R12;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        ctx.R0 = ctx.R0 + 2;
                        ctx.R3 = ctx.R3 + 1;
                        ctx.R4 = ctx.R4 - 1;
                        { uint _val = ctx.R4; ctx.Z = _val == 0; }
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R0 = ctx.R3 << 1;
                ctx.R4 = Loads.Word(ctx.R13, 406853696u);
                ctx.R1 = ctx.R5 + ctx.R4;
                ctx.R0 = ctx.R0 + ctx.R1;
                // R7 holds the closing entry; Edge copies it into R1 and LastTile writes it at R0.
                ctx.R7 = 63196;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                PutWindowTopBorderTilemapEdge(ctx);
                break;
            // The same one-row layout as the previous case, with entries 62099, 62103 and 63123.
            case 134244716:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 0, 3);
                ctx.R0 = ctx.R3 << 1;
                ctx.R2 = ctx.R4 << 6;
                ctx.R1 = Loads.Word(ctx.R13, 1183598220u);
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R12 = ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R12;
                ctx.R4 = 62099;
                ctx.R1 = ctx.R4;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R3 = ctx.R3 + 1;
                ctx.R7 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 671098880u);
                ctx.R5 = ctx.R2;
                { uint _x = ctx.R0, _y = 0, _res = _x - _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = ((int)(_x ^ _y) & (int)(_x ^ _res)) < 0; }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R2 = 62103;
                    ctx.R1 = ctx.R2;
                    ctx.R4 = ctx.R0;
                    ctx.R0 = ctx.R3 << 1;
                    ctx.R0 = ctx.R0 + ctx.R12;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        ctx.R0 = ctx.R0 + 2;
                        ctx.R3 = ctx.R3 + 1;
                        ctx.R4 = ctx.R4 - 1;
                        { uint _val = ctx.R4; ctx.Z = _val == 0; }
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);
                ctx.R0 = ctx.R3 << 1;
                ctx.R4 = Loads.Word(ctx.R13, 406853696u);
                ctx.R1 = ctx.R5 + ctx.R4;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R7 = 63123;
                PutWindowTopBorderTilemapEdge(ctx);
                break;
            // This target draws nothing and returns.
            case 134244782:
                break;
            default:
                throw Recomp.SwitchError("PutWindowTopBorderTilemap", 134244278u, caseTarget);
            }
        }

        /// <summary>
        /// Shared tail for the two one-row cases: it moves the closing entry from R7 into R1,
        /// setting flags as a move does, then runs LastTile.
        /// </summary>
        private static void PutWindowTopBorderTilemapEdge(LibRecomp.RecompContext ctx) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            { uint _x = ctx.R7, _y = 0, _res = _x + _y; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _x; ctx.V = ((int)(_x ^ _res) & (int)(_y ^ _res)) < 0; }
            ctx.R1 = ctx.R7 + 0;
            PutWindowTopBorderTilemapLastTile(ctx);
        }

        /// <summary>
        /// Final store shared by the second drawing case and Edge: it writes the low 16 bits of R1
        /// at address R0, so both must be set before the call.
        /// </summary>
        private static void PutWindowTopBorderTilemapLastTile(LibRecomp.RecompContext ctx) {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
        }
    }
}
