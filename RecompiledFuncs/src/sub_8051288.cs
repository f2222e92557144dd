/*
 * Builds tile flags for a layout picked by the R0 argument. It finds a two-byte size entry in a
 * table reached through a global pointer and publishes the sizes and the entry pointer in shared
 * memory. It then walks a rectangle of cells starting at (5,5), calling sub_80511F0 and
 * sub_805124C on each, and records the coordinates of cells where sub_805124C returns a nonzero
 * low byte. Up to three more passes edit the tile halfwords returned by GetTileMut: cells outside
 * the rectangle within 56 columns by 32 rows, a fixed strip when the argument is 4, and cells with
 * clear low bits when a global signed halfword exceeds 63. FinalizeJunctions runs last, and the
 * prologue and epilogue save and restore R4–R10 on the emulated stack.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_8051288(RecompContext ctx)
            {
                // Bit 0 only marks Thumb state, so it is cleared here; the address popped at the
                // end is compared against this value to choose between a plain return and an
                // indirect jump.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the entry block's cycles and services any scheduler events already due
                // before the body runs.
                Scheduler.Cycles += 16 + CPUTiming.ROMFetch(16, 12, 11, 12, 5);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                // Stores R4–R7 and R14 as one 20-byte block below the stack pointer, lowest
                // register at the lowest address; the sequential-access saving is subtracted
                // because the five stores form one burst.
                uint pushBase = ctx.R13;
                 // push {r4-r7,r14}
                Memory.Write32(pushBase - 20, ctx.R4);
                Memory.Write32(pushBase - 20 + 4, ctx.R5);
                Memory.Write32(pushBase - 20 + 8, ctx.R6);
                Memory.Write32(pushBase - 20 + 12, ctx.R7);
                Memory.Write32(pushBase - 20 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase - 20, 5);
                ctx.R13 = pushBase - 20;
                // R8–R10 are copied to low registers so they can be pushed; the body then uses R8,
                // R9 and R10 as its own variables, and the epilogue restores them through R3–R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint highPushBase = ctx.R13;
                 // push {r5-r7}
                Memory.Write32(highPushBase - 12, ctx.R5);
                Memory.Write32(highPushBase - 12 + 4, ctx.R6);
                Memory.Write32(highPushBase - 12 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase - 12, 3);
                ctx.R13 = highPushBase - 12;
                // Reserves 12 bytes of locals: [sp] holds the fifth argument for sub_805124C,
                // [sp+4] the incoming R0 and [sp+8] the row limit of the first pass.
                ctx.R13 = ctx.R13 - 12;
                Memory.Write32((ctx.R13 + 4), ctx.R0);
                // R7 holds a base pointer read from a fixed global; the shared halfwords written
                // later at offsets 57952, 57954, 57884 and 57886 are all relative to it, so R7
                // must stay unchanged until the second pass replaces it with a mask.
                ctx.R0 = 33797144;
                ctx.R7 = Loads.Word(ctx.R0, 406526011);
                ctx.R0 = 79208;
                // R3 points at base+79208; the word there leads to a record whose word at offset 4
                // is a table of entry pointers, indexed by the argument reloaded from [sp+4] times
                // four, kept in R1. For argument 2 the entry pointer comes from table+8.
                ctx.R3 = ctx.R7 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R3, 2583796225);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 9502865);
                ctx.R2 = (Loads.Word(ctx.R13 + 4, 403183624));
                ctx.R1 = ctx.R2 << 2;
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R0, 1183991442);
                // The entry's first two bytes are zero-extended into R10 and R9 (0–255 each); R10
                // bounds the first coordinate R5 and R9 the second coordinate R6 in the passes
                // below.
                ctx.R2 = Memory.Read8(ctx.R0, 2017491008);
                ctx.R10 = ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0 + 1, 1244809778);
                ctx.R9 = ctx.R0;
                ctx.R2 = 57952;
                ctx.R0 = ctx.R7 + ctx.R2;
                ctx.R4 = 0;
                ctx.R2 = ctx.R10;
                // Both size bytes are published as adjacent halfwords in the shared structure.
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R2 = 57954;
                ctx.R0 = ctx.R7 + ctx.R2;
                ctx.R2 = ctx.R9;
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R2 = 33747420;
                // The pointer chain is walked again because R0 was overwritten. The entry pointer
                // advanced by 3 bytes is stored to a fixed global, and the byte written next is
                // set to zero from R4.
                ctx.R0 = Loads.Word(ctx.R3, 403249161);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 1745381384);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R1, 1611685904);
                ctx.R0 = ctx.R0 + 3;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R0 = 33747425;
                Memory.Write8(ctx.R0, (byte)(ctx.R4));
                ctx.R6 = 5;
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 + 5;
                // Signed test of 5 against R9+5: the first pass is skipped when 5 >= R9+5, which
                // for a byte value happens only when R9 is 0.
                ctx.N = (((int)(ctx.R6 - ctx.R0)) < 0);
                ctx.V = ((((((ctx.R6) ^ (ctx.R0)) & ((ctx.R6) ^ ((ctx.R6 - ctx.R0)))) >> 31) & 1) != 0);
                if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                ctx.R1 = 5;
                ctx.R1 = ctx.R1 + ctx.R10;
                // R8 is the column limit R10+5 and [sp+8] the row limit R9+5, so the pass covers
                // columns 5 to R10+4 and rows 5 to R9+4. For example, R10=3 and R9=2 give columns
                // 5–7 and rows 5–6, six cells.
                ctx.R8 = ctx.R1;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
                do
                {
                    // Each loop head adds its cycles and checks for due events, so long walks keep
                    // the scheduler serviced.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R5 = 5;
                ctx.N = (((int)(ctx.R5 - ctx.R8)) < 0);
                ctx.Z = (((uint)(ctx.R5 - ctx.R8)) == 0);
                ctx.C = (ctx.R5 >= ctx.R8);
                ctx.V = ((((((ctx.R5) ^ (ctx.R8)) & ((ctx.R5) ^ ((ctx.R5 - ctx.R8)))) >> 31) & 1) != 0);
                // The inner loop is skipped for a row when R10 is 0, since 5 >= 5.
                if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address after the call with the Thumb bit set. After each
                // call, if the runtime is unwinding and cannot resume at that address, the method
                // returns at once without restoring any registers.
                ctx.R14 = 0x080512F3;
                Funcs.sub_80511F0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080512F2)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // Only the low byte of sub_80511F0's result is kept: a left shift then a logical
                // right shift by 24 zero-extends it, so 0x1234ABCD becomes 0xCD.
                ctx.R4 = ctx.R0;
                ctx.R4 = ctx.R4 << 24;
                ctx.R4 = ctx.R4 >> 24;
                ctx.R0 = ctx.R5;
                // Adding 0 copies R6 into R1 while setting flags; C always comes out false because
                // adding zero cannot carry past 32 bits.
                ctx.R1 = ctx.R6 + 0;
                ctx.N = ((ctx.R1 >> 31) & 1) != 0;
                ctx.Z = ((ctx.R1) == 0);
                ctx.C = ((ctx.R6 & (0 - 1)) + (0 & (0 - 1))) > (0xFFFFFFFF);
                ctx.V = ((~(ctx.R6 ^ 0) & (ctx.R6 ^ ctx.R1) & 0x80000000) != 0);
                ctx.R1 = (ctx.R6 + 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08051301;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08051300)) { return; }
                // GetTileMut's result stays in R0 as the first argument of sub_805124C. R1 gets
                // the byte from sub_80511F0, R2/R3 the cell coordinates, and [sp] the constant 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                ctx.R1 = 1;
                Memory.Write32(ctx.R13, ctx.R1);
                ctx.R1 = ctx.R4;
                ctx.R2 = ctx.R5;
                ctx.R3 = ctx.R6 + 0;
                ctx.N = ((ctx.R3 >> 31) & 1) != 0;
                ctx.Z = ((ctx.R3) == 0);
                ctx.C = ((ctx.R6 & (0 - 1)) + (0 & (0 - 1))) > (0xFFFFFFFF);
                ctx.V = ((~(ctx.R6 ^ 0) & (ctx.R6 ^ ctx.R3) & 0x80000000) != 0);
                ctx.R3 = (ctx.R6 + 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805130F;
                Funcs.sub_805124C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805130E)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of sub_805124C's result is tested. Each nonzero result
                // overwrites the two recorded halfwords, so they end up holding the last such cell
                // in walk order, where R5 advances fastest within each row R6.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 4, 2, 1, 1);
                ctx.R2 = 57884;
                ctx.R0 = ctx.R7 + ctx.R2;
                Memory.Write16(ctx.R0, (ushort)(ctx.R5));
                ctx.R1 = 57886;
                ctx.R0 = ctx.R7 + ctx.R1;
                Memory.Write16(ctx.R0, (ushort)(ctx.R6));
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The inner loop ends once R5 reaches R8 (signed compare).
                ctx.R5 = ctx.R5 + 1;
                ctx.N = (((int)(ctx.R5 - ctx.R8)) < 0);
                ctx.Z = (((uint)(ctx.R5 - ctx.R8)) == 0);
                ctx.C = (ctx.R5 >= ctx.R8);
                ctx.V = ((((((ctx.R5) ^ (ctx.R8)) & ((ctx.R5) ^ ((ctx.R5 - ctx.R8)))) >> 31) & 1) != 0);
                if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }while(true);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R6 = ctx.R6 + 1;
                // The row limit is reread from [sp+8] because the calls clobber the low registers.
                ctx.R2 = Loads.Word(ctx.R13 + 8, 3688684508);
                ctx.N = (((int)(ctx.R6 - ctx.R2)) < 0);
                ctx.V = ((((((ctx.R6) ^ (ctx.R2)) & ((ctx.R6) ^ ((ctx.R6 - ctx.R2)))) >> 31) & 1) != 0);
                if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }while(true);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // R7 now holds 0xFFFC (65532), a mask that clears the low two bits of a tile
                // halfword. The pass covers rows R6 0–31 and columns R5 0–55, and R4 keeps R6+1
                // across the calls.
                ctx.R6 = 0;
                ctx.R0 = 65532;
                ctx.R7 = ctx.R0;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R5 = 0;
                ctx.R4 = ctx.R6 + 1;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                // A cell is skipped only when 5 <= R5 < R10+5 and 5 <= R6 < R9+5, which is the
                // first pass's rectangle. With R10=3 and R9=2, cell (6,5) is skipped and cell
                // (8,5) is processed.
                bool skipCell = false;
                ctx.N = (((int)(ctx.R5 - 4)) < 0);
                ctx.Z = (((uint)(ctx.R5 - 4)) == 0);
                ctx.V = ((((((ctx.R5) ^ (4)) & ((ctx.R5) ^ ((ctx.R5 - 4)))) >> 31) & 1) != 0);
                // R5 <= 4 (signed) sends the cell straight to processing, as do the later failed
                // tests.
                if (ctx.Z || (ctx.N != ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 5;
                ctx.N = (((int)(ctx.R5 - ctx.R0)) < 0);
                ctx.V = ((((((ctx.R5) ^ (ctx.R0)) & ((ctx.R5) ^ ((ctx.R5 - ctx.R0)))) >> 31) & 1) != 0);
                if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (((int)(ctx.R6 - 4)) < 0);
                ctx.Z = (((uint)(ctx.R6 - 4)) == 0);
                ctx.V = ((((((ctx.R6) ^ (4)) & ((ctx.R6) ^ ((ctx.R6 - 4)))) >> 31) & 1) != 0);
                if (ctx.Z || (ctx.N != ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 + 5;
                ctx.N = (((int)(ctx.R6 - ctx.R0)) < 0);
                ctx.V = ((((((ctx.R6) ^ (ctx.R0)) & ((ctx.R6) ^ ((ctx.R6 - ctx.R0)))) >> 31) & 1) != 0);
                if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                skipCell = true;
                }
                }
                }
                }
                if (!skipCell) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R6 + 0;
                ctx.N = ((ctx.R1 >> 31) & 1) != 0;
                ctx.Z = ((ctx.R1) == 0);
                ctx.C = ((ctx.R6 & (0 - 1)) + (0 & (0 - 1))) > (0xFFFFFFFF);
                ctx.V = ((~(ctx.R6 ^ 0) & (ctx.R6 ^ ctx.R1) & 0x80000000) != 0);
                ctx.R1 = (ctx.R6 + 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08051359;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08051358)) { return; }
                // Bit value 16 is set and the tile is written. A global flag byte is then read:
                // when it is zero the low two bits are cleared, otherwise they become 3, and the
                // halfword is written again. For example, 0x0001 ends as 0x0010 with the flag zero
                // and as 0x0013 with it nonzero.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                ctx.R2 = ctx.R0;
                ctx.R1 = Loads.Halfword(ctx.R2, 587211520);
                ctx.R0 = 16;
                ctx.R3 = 0;
                ctx.R1 = ctx.R1 | ctx.R0;
                Memory.Write16(ctx.R2, (ushort)(ctx.R1));
                ctx.R0 = 33747368;
                ctx.R0 = Memory.Read8(ctx.R0, 3491221527);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 & ctx.R7;
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 & ctx.R7;
                ctx.R0 = 3;
                ctx.R1 = ctx.R1 | ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write16(ctx.R2, (ushort)(ctx.R1));
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                ctx.N = (((int)(ctx.R5 - 55)) < 0);
                ctx.Z = (((uint)(ctx.R5 - 55)) == 0);
                ctx.V = ((((((ctx.R5) ^ (55)) & ((ctx.R5) ^ ((ctx.R5 - 55)))) >> 31) & 1) != 0);
                // The loop breaks when R5 exceeds 55, so column 55 is included.
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }while(true);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Moves to the next row; the outer loop stops after row 31.
                ctx.R6 = ctx.R4;
                ctx.N = (((int)(ctx.R6 - 31)) < 0);
                ctx.Z = (((uint)(ctx.R6 - 31)) == 0);
                ctx.V = ((((((ctx.R6) ^ (31)) & ((ctx.R6) ^ ((ctx.R6 - 31)))) >> 31) & 1) != 0);
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }while(true);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The saved argument triggers the extra strip pass only when it equals 4.
                ctx.R1 = Loads.Word(ctx.R13 + 4, 3507736851);
                ctx.Z = (ctx.R1 - 4) == 0;
                if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // Rows 5–16 and columns 2–4 (36 cells) get 16 set and the low two bits cleared in
                // a single write, whatever their prior value.
                ctx.R6 = 5;
                ctx.R2 = 65532;
                ctx.R7 = ctx.R2;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R5 = 2;
                ctx.R4 = ctx.R6 + 1;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R6 + 0;
                ctx.N = ((ctx.R1 >> 31) & 1) != 0;
                ctx.Z = ((ctx.R1) == 0);
                ctx.C = ((ctx.R6 & (0 - 1)) + (0 & (0 - 1))) > (0xFFFFFFFF);
                ctx.V = ((~(ctx.R6 ^ 0) & (ctx.R6 ^ ctx.R1) & 0x80000000) != 0);
                ctx.R1 = (ctx.R6 + 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080513C5;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080513C4)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R2 = Loads.Halfword(ctx.R0, 1125204753);
                ctx.R1 = 16;
                ctx.R1 = ctx.R1 | ctx.R2;
                ctx.R1 = ctx.R1 & ctx.R7;
                Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                ctx.R5 = ctx.R5 + 1;
                ctx.N = (((int)(ctx.R5 - 4)) < 0);
                ctx.Z = (((uint)(ctx.R5 - 4)) == 0);
                ctx.V = ((((((ctx.R5) ^ (4)) & ((ctx.R5) ^ ((ctx.R5 - 4)))) >> 31) & 1) != 0);
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }while(true);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R4;
                ctx.N = (((int)(ctx.R6 - 16)) < 0);
                ctx.Z = (((uint)(ctx.R6 - 16)) == 0);
                ctx.V = ((((((ctx.R6) ^ (16)) & ((ctx.R6) ^ ((ctx.R6 - 16)))) >> 31) & 1) != 0);
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }while(true);
                }
                // Reloads the global base pointer and reads the signed halfword at offset 14862.
                // The last pass runs only when it exceeds 63 as a signed value, so negative values
                // skip it.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 406853696);
                ctx.R1 = 14862;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3709197589);
                ctx.N = (((int)(ctx.R0 - 63)) < 0);
                ctx.Z = (((uint)(ctx.R0 - 63)) == 0);
                ctx.C = (ctx.R0 >= 63);
                ctx.V = ((((((ctx.R0) ^ (63)) & ((ctx.R0) ^ ((ctx.R0 - 63)))) >> 31) & 1) != 0);
                if (ctx.Z || (ctx.N != ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = 0;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R5 = 0;
                ctx.R4 = ctx.R6 + 1;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R6 + 0;
                ctx.N = ((ctx.R1 >> 31) & 1) != 0;
                ctx.Z = ((ctx.R1) == 0);
                ctx.C = ((ctx.R6 & (0 - 1)) + (0 & (0 - 1))) > (0xFFFFFFFF);
                ctx.V = ((~(ctx.R6 ^ 0) & (ctx.R6 ^ ctx.R1) & 0x80000000) != 0);
                ctx.R1 = (ctx.R6 + 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080513F9;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080513F8)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = ctx.R0;
                // Only tiles whose low two bits are both clear get 16 ORed in; for example, 0x0004
                // becomes 0x0014 while 0x0005 is left unchanged.
                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504);
                ctx.R0 = 3;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                ctx.R0 = 16;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                ctx.N = (((int)(ctx.R5 - 55)) < 0);
                ctx.Z = (((uint)(ctx.R5 - 55)) == 0);
                ctx.V = ((((((ctx.R5) ^ (55)) & ((ctx.R5) ^ ((ctx.R5 - 55)))) >> 31) & 1) != 0);
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }while(true);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R4;
                ctx.N = (((int)(ctx.R6 - 31)) < 0);
                ctx.Z = (((uint)(ctx.R6 - 31)) == 0);
                ctx.C = (ctx.R6 >= 31);
                ctx.V = ((((((ctx.R6) ^ (31)) & ((ctx.R6) ^ ((ctx.R6 - 31)))) >> 31) & 1) != 0);
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }while(true);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805141B;
                // FinalizeJunctions runs once, after all tile passes are done.
                Funcs.FinalizeJunctions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805141A)) { return; }
                // The epilogue drops the 12 bytes of locals, then pops in the reverse order of the
                // pushes: the high-register block first, through R3–R5, then R4–R7.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                 // pop {r3-r5}
                ctx.R13 = ctx.R13 + 12;
                uint highPopBase = ctx.R13;
                    ctx.R3 = Memory.Read32(highPopBase, 1184974497);
                ctx.R4 = Memory.Read32(highPopBase + 4, 1184974497);
                ctx.R5 = Memory.Read32(highPopBase + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
                ctx.R13 = highPopBase + 12;
                
                // Moves the popped values back into R8–R10, restoring the caller's values saved by
                // the prologue.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint popBase = ctx.R13;
                 // pop {r4-r7}
                ctx.R4 = Memory.Read32(popBase, 1191200512);
                ctx.R5 = Memory.Read32(popBase + 4, 1191200512);
                ctx.R6 = Memory.Read32(popBase + 8, 1191200512);
                ctx.R7 = Memory.Read32(popBase + 12, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16;
                
                // The saved link register is popped into R0, so R0 holds the return address on
                // exit rather than a result.
                uint returnSlot = ctx.R13;
                 // pop {r0}
                ctx.R0 = Memory.Read32(returnSlot, 0);
                ctx.R13 = returnSlot + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // A popped address equal to the entry R14 is a normal return. An address inside
                // this function's own code range raises a jump error, and any other address is
                // passed to IndirectJump.
                if ((ctx.R0 & ~1u) != returnAddress)
                {
                if ((ctx.R0 & ~1u) >= 0x0805128A && (ctx.R0 & ~1u) < 0x08051438)
                {
                  throw Recomp.JumpError("sub_8051288", 0x08051428, ctx.R0);
                }
                  Recomp.IndirectJump(ctx, ctx.R0);
                  return;
                }
            }
        }
    }
}
