/*
 * Fills buffers of 16-bit values held in the memory that ctx reads and writes. CopyBpcTilesToVram
 * writes blocks of 16 halfwords and _UncompressCell writes rows of 9 halfwords. Each writes a
 * zeroed first block or row, then data copied from a source, then filler up to a count read from a
 * structure the caller passes. Both read their arguments from ctx.R0–R3, and _UncompressCell also
 * reads one from the stack; each saves and later restores the callee-saved registers through
 * ctx.R13. Every loop adds to Scheduler.Cycles and calls Recomp.HandleEvents once the total
 * reaches Scheduler.NextEvent, so pending events run during long writes. At exit, a popped address
 * equal to the entry R14 ends in a plain C# return; any other address goes through
 * Recomp.IndirectJump or raises JumpError.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Arguments: R0 is the destination, R1 the halfword source, R2 a pointer whose signed
            /// halfword at +6 is the total block count, and R3 a pointer whose signed halfword at
            /// +4 is the index one past the last copied block. Worked example: with 4 at [R3+4] and
            /// 10 at [R2+6], block 0 is zeroed, blocks 1–3 are copied from R1 (96 bytes), and
            /// blocks 4–9 are filled with 0xFFFF.
            /// </summary>
            public static void CopyBpcTilesToVram(RecompContext ctx)
            {
                // The return address with bit 0 cleared. The exit compares the popped address
                // against it to decide whether a plain return is enough.
                uint _LR = ctx.R14 & 4294967294U;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                // Builds a 16-byte frame holding R4, R5, R6 and R14, lowest address first. The
                // epilogue reads the frame back at the same offsets, so both layouts must match.
                uint __cur_stack__ = ctx.R13;
                uint __new_stack__ = __cur_stack__ - 16;
                Memory.Write32(__new_stack__, ctx.R4);
                Memory.Write32(__new_stack__ + 4, ctx.R5);
                Memory.Write32(__new_stack__ + 8, ctx.R6);
                Memory.Write32(__new_stack__ + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__new_stack__, 4);
                ctx.R13 =  __cur_stack__ -  (16);
                // R6 keeps the third argument for the later count read, R4 becomes the source
                // cursor and R2 becomes the destination cursor.
                ctx.R6 = ctx.R2;
                ctx.R4 = ctx.R1;
                ctx.R2 = ctx.R0;
                // R0 is the zero value written here; afterwards it serves as the block index.
                ctx.R0 = ((uint)(0));
                // The loop exits only after the counter goes negative, so counts 15 down to 0 give
                // 16 writes: block 0 is always zeroed.
                ctx.R1 = ((uint)(15));
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                Memory.Write16((ctx.R2), ((ushort)(ctx.R0)));
                ctx.R2 =  ctx.R2 +  (2);
                ctx.R1 =  ctx.R1 -  (1);
                { uint _lhs = ctx.R1; uint _rhs = ((uint)(0)); ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                // N != V after a compare with 0 is the signed test R1 < 0.
                if(ctx.N != ctx.V) break;
                // The branch-back cost is charged only when the loop repeats.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The index starts at 1 because block 0 has already been zeroed.
                ctx.R0 = ((uint)(1));
                ctx.R1 = ((uint)(4));
                // This signed halfword is the copy end index. If it is 1 or less, including a
                // negative value, no data is copied and R0 stays 1.
                ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 3658275340U);
                { uint _lhs = ctx.R0; uint _rhs = ctx.R3; ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                // N == V means signed 1 >= end, which is the case where copying is skipped.
                if(ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 holds the end index, which frees R3 to carry the next index across the inner
                // loop.
                ctx.R5 = ctx.R3;
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                // The next index is computed first because the inner loop reuses R0 for each
                // copied halfword.
                ctx.R3 =  ctx.R0 +  (1);
                ctx.R1 = ((uint)(15));
                while(true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                // Source and destination advance together, so the source is read contiguously, 32
                // bytes per block.
                ctx.R0 = Loads.Halfword(ctx.R4, 872559618U);
                Memory.Write16((ctx.R2), ((ushort)(ctx.R0)));
                ctx.R4 =  ctx.R4 +  (2);
                ctx.R2 =  ctx.R2 +  (2);
                ctx.R1 =  ctx.R1 -  (1);
                { uint _lhs = ctx.R1; uint _rhs = ((uint)(0)); ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop stops once the index reaches the end (signed >=). R0 then equals the
                // end index, and the fill stage starts from it.
                ctx.R0 = ctx.R3;
                { uint _lhs = ctx.R0; uint _rhs = ctx.R5; ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The signed halfword at the third argument + 6 is the total count. If the index
                // is already at or past it, nothing more is written, so output can run past this
                // total.
                ctx.R3 = ((uint)(6));
                ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 3658275340U);
                { uint _lhs = ctx.R0; uint _rhs = ctx.R1; ctx.N = (int)(_lhs - _rhs) < 0; ctx.Z = (_lhs - _rhs) == 0; ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // 65535 is the fill value. Write16 stores R4 truncated to ushort, giving 0xFFFF in
                // each halfword.
                ctx.R3 = ((uint)(65535));
                ctx.R4 = ctx.R3;
                // R5 now holds the total count as the loop limit.
                ctx.R5 = ctx.R1;
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                ctx.R3 =  ctx.R0 +  (1);
                ctx.R1 = ((uint)(15));
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                Memory.Write16((ctx.R2), ((ushort)(ctx.R4)));
                ctx.R2 =  ctx.R2 +  (2);
                ctx.R1 =  ctx.R1 -  (1);
                { uint _lhs = ctx.R1; uint _rhs = ((uint)(0)); ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R3;
                { uint _lhs = ctx.R0; uint _rhs = ctx.R5; ctx.N = (int)(_lhs - _rhs) < 0; ctx.Z = (_lhs - _rhs) == 0; ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                // As in the copy loop, the fill ends when the index reaches the total by signed
                // comparison.
                if(ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                }
                // The epilogue reads R4–R6 back from the frame offsets they were written to, then
                // reads the saved R14 into R0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                uint __t_0 = ctx.R13;
                ctx.R4 = Memory.Read32(__t_0, 1191200512U);
                ctx.R5 = Memory.Read32(__t_0 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(__t_0 + 8, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__t_0, 3);
                ctx.R13 = __t_0 + 12;
                }
                {
                uint __t_1 = ctx.R13;
                // R0 receives the saved return address, so it carries no result back to the
                // caller.
                ctx.R0 = Memory.Read32(__t_1, 0U);
                ctx.R13 = __t_1 + 4;
                }
                {
                uint __t_2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t_2, (__t_2 & 1) != 0);
                // If the popped address matches the entry R14 (bit 0 cleared), execution simply
                // leaves the method.
                if((__t_2 & 4294967294U) != _LR) {
                // Unsigned subtraction wraps any address below 134887366 to a large value, so only
                // targets in the 102-byte window starting there raise JumpError. Every other
                // mismatched target is dispatched through Recomp.IndirectJump.
                if((__t_2 & 4294967294U) - 134887366 < 102) throw Recomp.JumpError("CopyBpcTilesToVram", 134887460, __t_2);
                Recomp.IndirectJump(ctx, __t_2);
                }
                }
            }

            /// <summary>
            /// Arguments: R0 is the destination, R1 points to a halfword that receives a mode code,
            /// R2 is the halfword source, R3 points to halfwords used for an offset and a count,
            /// and one stack word points to a selector structure. Output is rows of 9 halfwords (18
            /// bytes): row 0 is zeroed, data rows are padded with zeros, and zero rows follow up to
            /// the count at R3+8. An unknown selector calls FatalError and returns.
            /// </summary>
            public static void _UncompressCell(RecompContext ctx)
            {
                uint _LR = ctx.R14 & 4294967294U;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 6, 1, 4);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                // Builds a 20-byte frame for R4–R7 and R14. R8 then gets its own slot below it,
                // leaving the stack 24 bytes below its entry value.
                uint __cur_stack__ = ctx.R13;
                uint __new_stack__ = __cur_stack__ - 20;
                Memory.Write32(__new_stack__, ctx.R4);
                Memory.Write32(__new_stack__ + 4, ctx.R5);
                Memory.Write32(__new_stack__ + 8, ctx.R6);
                Memory.Write32(__new_stack__ + 12, ctx.R7);
                Memory.Write32(__new_stack__ + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__new_stack__, 5);
                ctx.R13 =  __cur_stack__ -  (20);
                // R8 is saved through R7 so R8 can hold the fourth argument. The epilogue reads
                // this slot back first.
                ctx.R7 = ctx.R8;
                {
                uint __t_0 = ctx.R13;
                Memory.Write32((__t_0 - 4), ctx.R7);
                ctx.R13 = __t_0 - 4;
                }
                ctx.R5 = ctx.R1;
                ctx.R8 = ctx.R3;
                // R13 + 24 equals the stack pointer at entry, so this word is the first stack
                // argument: the selector structure pointer, kept in R3.
                ctx.R3 = Loads.Word(ctx.R13 + 24, 469900290U);
                ctx.R4 = ctx.R2;
                ctx.R2 = ctx.R0;
                // R6 = ((halfword at R8) << 12 | halfword at R8+4), truncated to 16 bits by the
                // left-then-right shift by 16. Only the low 4 bits of the first halfword survive.
                // Example: 2 and 0x010 give 0x2010.
                ctx.R1 = ctx.R8;
                ctx.R0 = Loads.Halfword(ctx.R1, 2290714761U);
                ctx.R0 = ctx.R0 <<  12;
                ctx.R1 = Loads.Halfword(ctx.R1 + 4, 67109888U);
                ctx.R0 = ctx.R0 |  ctx.R1;
                ctx.R0 = ctx.R0 <<  16;
                ctx.R6 = ctx.R0 >> 16;
                // The first word of the selector structure picks the row width. 131074 writes 1 to
                // the mode halfword and gives 4 data halfwords per row; 196611 writes 2 and gives
                // 9.
                ctx.R1 = Loads.Word(ctx.R3, 1115767425U);
                ctx.R0 = ((uint)(131074));
                { uint _result = ctx.R1 - ctx.R0; ctx.Z = _result == 0; }
                if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = ((uint)(1));
                Memory.Write16((ctx.R5), ((ushort)(ctx.R0)));
                // R5 switches from the mode pointer to the per-row data width.
                ctx.R5 = ((uint)(4));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = ((uint)(196611));
                { uint _lhs = ctx.R1; uint _rhs = ctx.R0; ctx.Z = (_lhs - _rhs) == 0; ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = ((uint)(2));
                Memory.Write16((ctx.R5), ((ushort)(ctx.R0)));
                ctx.R5 = ((uint)(9));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 4, 2, 2);
                // Any other selector writes 0 to the mode halfword, loads two constants and two
                // signed halfwords from the structure (at +0 and +2) as call arguments, and calls
                // FatalError. The method returns immediately afterwards, so none of the writes
                // below happen.
                ctx.R0 = ((uint)(0));
                Memory.Write16((ctx.R5), ((ushort)(ctx.R0)));
                ctx.R0 = ((uint)(135361256));
                ctx.R1 = ((uint)(135361268));
                ctx.R4 = ((uint)(0));
                ctx.R2 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 1604018075U);
                { uint _result = ((uint)(2)); ctx.N = (int)_result < 0; ctx.Z = _result == 0; ctx.R6 = _result; }
                ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R6, 4189256114U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134887561;
                FatalError(ctx);
                return;
                }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = ((uint)(0));
                // Counts 8 down to 0 give 9 zero halfwords, forming row 0 at the same 9-halfword
                // width used for every row.
                ctx.R1 = ((uint)(8));
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                Memory.Write16((ctx.R2), ((ushort)(ctx.R0)));
                ctx.R2 =  ctx.R2 +  (2);
                ctx.R1 =  ctx.R1 -  (1);
                { uint _lhs = ctx.R1; uint _rhs = ((uint)(0)); ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The row index starts at 1. The signed halfword at selector structure +14 is the
                // data row end; if it is 1 or less, no data rows are written and R0 stays 1.
                ctx.R0 = ((uint)(1));
                ctx.R7 = ((uint)(14));
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 3659127321U);
                { uint _lhs = ctx.R0; uint _rhs = ctx.R1; ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R12 holds the row end, which leaves R1 free as the column counter.
                ctx.R12 = ctx.R1;
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                // R1 = 0 is the column count if copying were skipped. Copying needs R5 > 0, which
                // holds for both widths, 4 and 9.
                ctx.R1 = ((uint)(0));
                ctx.R3 =  ctx.R0 +  (1);
                { uint _lhs = ctx.R1; uint _rhs = ctx.R5; ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                while(true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                // Each source halfword is added to the offset in R6 and stored as 16 bits, so the
                // sum wraps: 0x2010 + 0xF005 stores 0x1015.
                ctx.R0 = Loads.Halfword(ctx.R4, 2148565008U);
                ctx.R0 =  ctx.R6 +  ctx.R0;
                Memory.Write16((ctx.R2), ((ushort)(ctx.R0)));
                ctx.R4 =  ctx.R4 +  (2);
                ctx.R2 =  ctx.R2 +  (2);
                ctx.R1 =  ctx.R1 -  (1);
                { uint _lhs = ctx.R1; uint _rhs = ((uint)(0)); ctx.Z = (_lhs - _rhs) == 0; }
                // The loop stops when the counter hits exactly zero. It starts at the positive
                // width, so it cannot go past zero.
                if(ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R1 restarts at the width, so padding covers the columns from the width up to 8.
                ctx.R1 = ctx.R5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint _lhs = ctx.R1; uint _rhs = ((uint)(8)); ctx.N = (int)(_lhs - _rhs) < 0; ctx.Z = (_lhs - _rhs) == 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                // Padding is skipped only when the width exceeds 8 (signed). Width 9 skips it;
                // width 4 writes 5 zeros, at columns 4 through 8.
                if(!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ((uint)(0));
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                Memory.Write16((ctx.R2), ((ushort)(ctx.R0)));
                ctx.R2 =  ctx.R2 +  (2);
                ctx.R1 =  ctx.R1 +  (1);
                { uint _lhs = ctx.R1; uint _rhs = ((uint)(8)); ctx.N = (int)(_lhs - _rhs) < 0; ctx.Z = (_lhs - _rhs) == 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                // The loop stops once the column passes 8, so every data row totals 9 halfwords.
                if(!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R3;
                { uint _lhs = ctx.R0; uint _rhs = ctx.R12; ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                // Rows end when the next index reaches R12 (signed >=). R0 then equals that end,
                // which the zero-fill stage starts from.
                if(ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R8;
                ctx.R4 = ((uint)(8));
                // The signed halfword at the fourth argument + 8 is the total row count; rows from
                // the current index up to it are zeroed. Example: an end of 5 at +14 and a total
                // of 8 give row 0 zero, rows 1–4 data and rows 5–7 zero.
                ctx.R3 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 3658209803U);
                { uint _lhs = ctx.R0; uint _rhs = ctx.R3; ctx.N = (int)(_lhs - _rhs) < 0; ctx.Z = (_lhs - _rhs) == 0; ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 is no longer the source cursor; it now holds the zero value written to each
                // halfword.
                ctx.R4 = ((uint)(0));
                ctx.R5 = ctx.R3;
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                ctx.R3 =  ctx.R0 +  (1);
                // Counts 8 down to 0 give 9 halfwords per row, the same width as the data rows.
                ctx.R1 = ((uint)(8));
                while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                Memory.Write16((ctx.R2), ((ushort)(ctx.R4)));
                ctx.R2 =  ctx.R2 +  (2);
                ctx.R1 =  ctx.R1 -  (1);
                { uint _lhs = ctx.R1; uint _rhs = ((uint)(0)); ctx.N = (int)(_lhs - _rhs) < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R3;
                { uint _lhs = ctx.R0; uint _rhs = ctx.R5; ctx.N = (int)(_lhs - _rhs) < 0; ctx.Z = (_lhs - _rhs) == 0; ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ (_lhs - _rhs))) < 0; }
                if(ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                }
                // The epilogue reads the separately saved R8 slot first (through R3), then R4–R7,
                // then the saved R14 into R0.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                {
                uint __t_0 = ctx.R13;
                ctx.R3 = Memory.Read32(__t_0, 3169893616U);
                ctx.R13 = __t_0 + 4;
                }
                // Restores R8 to its value at entry.
                ctx.R8 = ctx.R3;
                {
                uint __t_0 = ctx.R13;
                ctx.R4 = Memory.Read32(__t_0, 1191200512U);
                ctx.R5 = Memory.Read32(__t_0 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(__t_0 + 8, 1191200512U);
                ctx.R7 = Memory.Read32(__t_0 + 12, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__t_0, 4);
                ctx.R13 = __t_0 + 16;
                }
                {
                uint __t_1 = ctx.R13;
                ctx.R0 = Memory.Read32(__t_1, 3052451312U);
                ctx.R13 = __t_1 + 4;
                }
                {
                uint __t_2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t_2, (__t_2 & 1) != 0);
                // The same exit rule as CopyBpcTilesToVram applies: a matching address returns
                // normally, targets in the 218-byte window from 134887470 raise JumpError, and all
                // others go through Recomp.IndirectJump.
                if((__t_2 & 4294967294U) != _LR) {
                if((__t_2 & 4294967294U) - 134887470 < 218) throw Recomp.JumpError("_UncompressCell", 134887686, __t_2);
                Recomp.IndirectJump(ctx, __t_2);
                }
                }
            }
        }
    }
}
