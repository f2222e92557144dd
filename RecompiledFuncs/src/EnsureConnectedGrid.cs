/*
 * Walks a grid of 32-byte records in emulated memory twice, running Thumb code on the register
 * context ctx and charging time to AGBModern.Scheduler.Cycles. The first pass visits each record
 * at base + x*480 + y*32. When its flag bytes allow, it draws points with DungeonRandRange and
 * calls CreateHallway toward the first suitable neighbour in the order y-1, y+1, x-1, x+1, setting
 * link bytes on both records. Some other records instead get one tile's bits cleared through
 * GetTileMut. The second pass clears bits on every tile in the rectangle of each record whose
 * bytes 8, 11, 15 and 17 are zero.
 */
using System;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0 as the base of the record grid, R1 as the x count, R2 as the y count and R3 as
        /// a word array indexed by x. The first word on the caller's stack is a word array indexed
        /// by y, following the ARM convention of four register arguments followed by stack words.
        /// Each x owns 15 consecutive records (480 bytes), so record (x, y) sits at base + x*480 +
        /// y*32; for example (2, 3) is at base + 1056. R4 to R10 are saved and restored. R0 ends up
        /// holding the return address popped at the end, not a computed value.
        /// </summary>
        public static void EnsureConnectedGrid(LibRecomp.RecompContext ctx)
        {
            // Entry return address with bit 0 (the Thumb state bit) cleared. The final pop is
            // compared against it to tell an ordinary return to the C# caller from a jump
            // elsewhere.
            uint lr = ctx.R14 & ~1U;
            // Every block charges its instruction fetches to the cycle counter. Here and at each
            // loop head, Recomp.HandleEvents runs once the counter has reached
            // Scheduler.NextEvent, so a long loop still reaches it between iterations.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 4, 4, 3, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            // Does the work of push {r4-r7, lr}: five words go just below the stack pointer,
            // lowest register at the lowest address. The saved R14 therefore sits 16 bytes up and
            // is the last word popped before the closing branch.
            uint _tmpAddr_22 = ctx.R13;
            uint _tmp_22 = _tmpAddr_22 - 20;
            AGBModern.Memory.Write32(_tmp_22, ctx.R4);
            AGBModern.Memory.Write32(_tmp_22 + 4, ctx.R5);
            AGBModern.Memory.Write32(_tmp_22 + 8, ctx.R6);
            AGBModern.Memory.Write32(_tmp_22 + 12, ctx.R7);
            AGBModern.Memory.Write32(_tmp_22 + 16, ctx.R14);
            // After the five-word store, the counter is reduced by what SequentialSaving returns
            // for that address and word count. The same adjustment follows each block transfer in
            // this method.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_tmp_22, 5);
            ctx.R13 = _tmpAddr_22 - 20;
            // Thumb push only takes R0 to R7 and LR, so R8 to R10 are staged through R5 to R7. R8
            // ends at the lowest address, which the epilogue relies on when it pops three words
            // into R3 to R5 and moves them back to R8, R9 and R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // Pushes the staged copies of the caller's R8 to R10 into 12 bytes below the first
            // block, so the saved R14 is now 28 bytes above the stack pointer.
            uint _tmpAddr_11 = ctx.R13;
            uint _tmp_11 = _tmpAddr_11 - 12;
            AGBModern.Memory.Write32(_tmp_11, ctx.R5);
            AGBModern.Memory.Write32(_tmp_11 + 4, ctx.R6);
            AGBModern.Memory.Write32(_tmp_11 + 8, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_tmp_11, 3);
            ctx.R13 = _tmpAddr_11 - 12;
            // Reserves 64 bytes. Offsets 0, 4 and 8 carry the stack arguments for CreateHallway;
            // 12 to 24 the incoming R0 to R3; 28 and 32 the x and y counters; 36 one random draw;
            // 40 and 52 moving pointers into the two word arrays; 44 and 48 the next x and y; 56
            // the record before the current one; 60 the current y times 32. With 32 bytes of saved
            // registers above, the caller's first stack word is at offset 96.
            ctx.R13 = ctx.R13 - 64;
            // The four register arguments are spilled because R0 to R3 are reused as scratch and
            // as call arguments. Every later use of the base, the counts or the R3 array reloads
            // them from here.
            AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R0);
            AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
            AGBModern.Memory.Write32(ctx.R13 + 20, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R3);
            // x starts at 0 in the frame; R0 still holds 0 for the comparison that follows.
            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R0);
            {
                // Signed comparison of 0 with the x count. N equal to V means 0 >= count, so a
                // zero or negative count skips the whole first pass and falls through to the
                // second pass, which makes the same test.
                uint _cmpL = ctx.R0;
                uint _cmpR = ctx.R1;
                // _diff is the wrapped difference and N is its sign bit. V is set when the
                // operands have different signs and the result's sign differs from the left
                // operand, which is signed overflow. Every compare block here follows this
                // pattern, and N == V then means left >= right as signed numbers, while N != V
                // means left < right.
                uint _diff = _cmpL - _cmpR;
                ctx.N = (int)_diff < 0;
                ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
            }
            if (ctx.N == ctx.V)
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R10 holds 1 for the rest of the first pass. It supplies the 1 written into link
                // bytes and the first stack argument of y-direction hallways, so the code depends
                // on it still being 1 after each call.
                ctx.R1 = 1;
                ctx.R10 = ctx.R1;
                while (true)
                {
                    // Head of the x loop of the first pass.
                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 2, 0));
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        LibRecomp.Recomp.HandleEvents(ctx);
                    // y restarts at 0 for each x, and x+1 is stored at offset 44 now because the
                    // end of this iteration copies it back into x. A y count of zero or less skips
                    // the record loop, but x still advances.
                    ctx.R2 = 0;
                    AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R2);
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 28, 2467009291U);
                    ctx.R3 = ctx.R3 + 1;
                    AGBModern.Memory.Write32(ctx.R13 + 44, ctx.R3);
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 20, 3674266368U);
                    {
                        uint _cmpL = ctx.R2;
                        uint _cmpR = ctx.R4;
                        uint _diff = _cmpL - _cmpR;
                        ctx.N = (int)_diff < 0;
                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                    }
                    // N differing from V means 0 < y count, so the column has at least one record.
                    if (ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += (7 + LibRecomp.CPUTiming.ROMFetch(14, 4, 8, 2, 6));
                        // R1 becomes (x*16 - x)*32 = x*480, the byte offset of column x; for x = 2
                        // that is (32 - 2)*32 = 960.
                        ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 28, 2651299335U);
                        ctx.R5 = ctx.R5 << 4;
                        ctx.R6 = LibRecomp.Loads.Word(ctx.R13 + 28, 21561673U);
                        ctx.R1 = ctx.R5 - ctx.R6;
                        ctx.R1 = ctx.R1 << 5;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 12, 5963867U);
                        // R3 = 240 << 1 = 480, one column's size, added once more so R0 reaches
                        // the next column.
                        ctx.R3 = 240;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R0 = ctx.R2 + ctx.R3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // R8 = base + 480 + x*480 is record (x+1, 0); with x = 2 that is base +
                        // 1440. R6 = base + x*480 is record (x, 0).
                        ctx.R8 = ctx.R0;
                        ctx.R6 = ctx.R1 + ctx.R2;
                        // 4294966816 is -480 in two's complement, so adding it wraps into a
                        // subtraction: R7 = base + x*480 - 480, record (x-1, 0). When x is 0 this
                        // points before the grid, and it is only read once the x > 0 test passes.
                        ctx.R4 = 4294966816U;
                        ctx.R0 = ctx.R2 + ctx.R4;
                        ctx.R7 = ctx.R1 + ctx.R0;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 32;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // R9 = base + x*480 + 32 is record (x, 1). R6, R7, R8 and R9 each advance
                        // by 32 per y, so inside the loop they address (x, y), (x-1, y), (x+1, y)
                        // and (x, y+1).
                        ctx.R9 = ctx.R0;
                        // Offset 96 is the caller's first stack-passed word. Copied to offset 52,
                        // it becomes a pointer that gains 4 per y, so it always addresses element
                        // y of that word array.
                        ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 96, 470817808U);
                        AGBModern.Memory.Write32(ctx.R13 + 52, ctx.R5);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 - 32;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        // Offset 56 = base + x*480 - 32 becomes record (x, y-1) once it gains 32
                        // per y. At y = 0 it sits one record before the column and is read only
                        // after the y > 0 test.
                        AGBModern.Memory.Write32(ctx.R13 + 56, ctx.R1);
                        ctx.R0 = 0;
                        // Offset 60 holds y*32, the byte offset of the current record within its
                        // column, starting at 0.
                        AGBModern.Memory.Write32(ctx.R13 + 60, ctx.R0);
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 28, 2584123910U);
                        ctx.R0 = ctx.R1 << 2;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 24, 2416611338U);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        // Offset 40 = R3 argument + x*4, the address of element x of the R3 word
                        // array, fixed for this whole column.
                        AGBModern.Memory.Write32(ctx.R13 + 40, ctx.R0);
                        while (true)
                        {
                            // Head of the y loop of the first pass.
                            AGBModern.Scheduler.Cycles += (4 + LibRecomp.CPUTiming.ROMFetch(3, 0, 4, 0, 4));
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                LibRecomp.Recomp.HandleEvents(ctx);
                            // Recomputes the current record address from x, the base and offset 60
                            // instead of reusing R6. Both give base + x*480 + y*32, for example
                            // base + 960 + 96 for (2, 3).
                            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 28, 448797376U);
                            ctx.R0 = ctx.R3 << 4;
                            ctx.R0 = ctx.R0 - ctx.R3;
                            ctx.R0 = ctx.R0 << 5;
                            // R4 = base reloaded from offset 12, and next R5 = y*32 from offset
                            // 60, so R4 ends as the record address used for every field read
                            // below.
                            ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 12, 2635046159U);
                            ctx.R0 = ctx.R0 + ctx.R4;
                            ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 60, 2048948768U);
                            ctx.R4 = ctx.R5 + ctx.R0;
                            // A record is only considered when bytes 8, 17 and 11 are all zero.
                            // Any nonzero one skips straight to the advance at the end of this y
                            // step with nothing changed.
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 8, 3489714176U);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z)
                                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            else
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                // Byte 17 is tested next, then byte 11. Only after all three tests
                                // pass does the byte 10 / byte 9 decision happen.
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 17, 3489714176U);
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z)
                                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                else
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 11, 3489714176U);
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z)
                                        AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                        // Compare with 0: Z reports byte 10 being zero. C is
                                        // always set because any unsigned value is >= 0, and V is
                                        // always clear.
                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 10, 3506491648U);
                                        {
                                            uint _cmpL = ctx.R0;
                                            uint _cmpR = 0;
                                            uint _diff = _cmpL - _cmpR;
                                            ctx.Z = _diff == 0;
                                            ctx.C = _cmpL >= _cmpR;
                                            ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                        }
                                        // clearCell stays true unless byte 10 is nonzero and byte
                                        // 9 is zero; that case tries hallways instead. Byte 10
                                        // zero or byte 9 nonzero falls through to the tile update
                                        // below.
                                        bool clearCell = true;
                                        if (ctx.Z)
                                            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                        else
                                        {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                            // Byte 9 compared with 0: zero leads to the hallway
                                            // attempts, nonzero leaves clearCell true.
                                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 9, 3489714176U);
                                            {
                                                uint _cmpL = ctx.R0;
                                                uint _cmpR = 0;
                                                uint _diff = _cmpL - _cmpR;
                                                ctx.Z = _diff == 0;
                                                ctx.C = _cmpL >= _cmpR;
                                                ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                            }
                                            if (!ctx.Z)
                                                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                            else
                                            {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                clearCell = false;
                                                AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2));
                                                // First draw inside the current record: R0 = signed
                                                // halfword 0 plus 1 and R1 = signed halfword 4 minus
                                                // 1, so 10 and 20 give 11 and 19. The block below
                                                // subtracts with flags, decrementing R1 and setting
                                                // N, Z, C and V, though the call follows without
                                                // testing them.
                                                ctx.R1 = 0;
                                                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 570696196U);
                                                ctx.R0 = ctx.R0 + 1;
                                                ctx.R2 = 4;
                                                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 4030066741U);
                                                {
                                                    uint _cmpL = ctx.R1;
                                                    uint _cmpR = 1;
                                                    uint _diff = _cmpL - _cmpR;
                                                    ctx.N = (int)_diff < 0;
                                                    ctx.Z = _diff == 0;
                                                    ctx.C = _cmpL >= _cmpR;
                                                    ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                    ctx.R1 = _diff;
                                                }
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                // R14 is loaded with the address after the call plus
                                                // 1 for Thumb state, and DungeonRandRange comes back
                                                // as a normal C# return. If unwinding is in
                                                // progress, TryResumeAt is asked about that address
                                                // with bit 0 cleared. A false answer returns
                                                // immediately, skipping the stack teardown at the
                                                // end of the method. Every call in this method
                                                // follows this pattern.
                                                ctx.R14 = 0x0804E64D;
                                                Funcs.DungeonRandRange(ctx);
                                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E64C))
                                                    return;
                                                AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 0, 2));
                                                // Offset 36 keeps the first draw, which both
                                                // y-direction hallways pass as CreateHallway's R0.
                                                AGBModern.Memory.Write32(ctx.R13 + 36, ctx.R0);
                                                ctx.R3 = 2;
                                                // Second draw from signed halfword 2 (plus 1) and
                                                // halfword 6 (minus 1). Its result goes to R5 and
                                                // becomes R1 for the x-direction hallways. It is not
                                                // overwritten before then, because R5 changes only
                                                // after a neighbour has passed its tests.
                                                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 621159686U);
                                                ctx.R0 = ctx.R0 + 1;
                                                ctx.R5 = 6;
                                                // Halfword 6 minus 1 is the upper argument for the
                                                // second draw; halfwords 2 and 6 of 4 and 12 give
                                                // the call 5 and 11.
                                                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R5, 4030066741U);
                                                {
                                                    uint _cmpL = ctx.R1;
                                                    uint _cmpR = 1;
                                                    uint _diff = _cmpL - _cmpR;
                                                    ctx.N = (int)_diff < 0;
                                                    ctx.Z = _diff == 0;
                                                    ctx.C = _cmpL >= _cmpR;
                                                    ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                    ctx.R1 = _diff;
                                                }
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                // Return address for the second draw, resumed the
                                                // same way as the first.
                                                ctx.R14 = 0x0804E65F;
                                                Funcs.DungeonRandRange(ctx);
                                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E65E))
                                                    return;
                                                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                                                ctx.R5 = ctx.R0;
                                                // First direction, toward (x, y-1). Z set or N
                                                // differing from V means y <= 0 as a signed value,
                                                // so the first record of a column never tries it.
                                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 32, 3711622458U);
                                                {
                                                    uint _cmpL = ctx.R0;
                                                    uint _cmpR = 0;
                                                    uint _diff = _cmpL - _cmpR;
                                                    ctx.N = (int)_diff < 0;
                                                    ctx.Z = _diff == 0;
                                                    ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                }
                                                // hallwayCreated gates the later directions: once
                                                // one neighbour receives a hallway, the rest are
                                                // skipped for this record.
                                                bool hallwayCreated = false;
                                                if (ctx.Z || ctx.N != ctx.V)
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                else
                                                {
                                                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                                                    // R4 steps back 32 bytes to record (x, y-1). A
                                                    // neighbour qualifies when its bytes 8 and 18 are
                                                    // zero and byte 11 is nonzero, and each direction
                                                    // uses the same three tests. A record that gets a
                                                    // hallway has byte 11 set to 1 below, so it becomes
                                                    // a valid target for records visited after it.
                                                    ctx.R4 = ctx.R4 - 32;
                                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 8, 3510030646U);
                                                    ctx.Z = ctx.R0 == 0;
                                                    if (!ctx.Z)
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    else
                                                    {
                                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 18, 3509834035U);
                                                        ctx.Z = ctx.R0 == 0;
                                                        if (!ctx.Z)
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        else
                                                        {
                                                            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 11, 3492859952U);
                                                            ctx.Z = ctx.R0 == 0;
                                                            if (ctx.Z)
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            else
                                                            {
                                                                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                                ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 10, 3490959379U);
                                                                ctx.Z = ctx.R0 == 0;
                                                                // Neighbour byte 10 zero: R5 takes its signed
                                                                // halfword 0 as is, with no draw.
                                                                if (ctx.Z)
                                                                {
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 1));
                                                                    ctx.R3 = 0;
                                                                    ctx.R5 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 1597071153U);
                                                                }
                                                                else
                                                                {
                                                                    // Otherwise two draws are made inside the neighbour,
                                                                    // from halfwords 0/4 and then 2/6, each range
                                                                    // narrowed by 1 at both ends. R5 takes the first
                                                                    // result.
                                                                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2));
                                                                    ctx.R1 = 0;
                                                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 570696196U);
                                                                    ctx.R0 = ctx.R0 + 1;
                                                                    ctx.R2 = 4;
                                                                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 4030066741U);
                                                                    {
                                                                        uint _cmpL = ctx.R1;
                                                                        uint _cmpR = 1;
                                                                        uint _diff = _cmpL - _cmpR;
                                                                        ctx.N = (int)_diff < 0;
                                                                        ctx.Z = _diff == 0;
                                                                        ctx.C = _cmpL >= _cmpR;
                                                                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                                        ctx.R1 = _diff;
                                                                    }
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 0x0804E691;
                                                                    Funcs.DungeonRandRange(ctx);
                                                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E690))
                                                                        return;
                                                                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2));
                                                                    ctx.R5 = ctx.R0;
                                                                    ctx.R3 = 2;
                                                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 570827270U);
                                                                    ctx.R0 = ctx.R0 + 1;
                                                                    ctx.R2 = 6;
                                                                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 4030066741U);
                                                                    {
                                                                        uint _cmpL = ctx.R1;
                                                                        uint _cmpR = 1;
                                                                        uint _diff = _cmpL - _cmpR;
                                                                        ctx.N = (int)_diff < 0;
                                                                        ctx.Z = _diff == 0;
                                                                        ctx.C = _cmpL >= _cmpR;
                                                                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                                        ctx.R1 = _diff;
                                                                    }
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 0x0804E6A3;
                                                                    Funcs.DungeonRandRange(ctx);
                                                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E6A2))
                                                                        return;
                                                                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                                                }
                                                                // Sets up CreateHallway. R1 is the current record's
                                                                // halfword 2, R3 the neighbour's halfword 6 minus 1
                                                                // (reached through offset 56), R0 the first draw
                                                                // from offset 36 and R2 a copy of R5. The stack
                                                                // words at offsets 0, 4 and 8 are 1 from R10,
                                                                // element x of the R3 array and element y of the
                                                                // stack-passed array, where an ARM-convention callee
                                                                // finds its fifth to seventh arguments.
                                                                AGBModern.Scheduler.Cycles += (8 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 8, 2));
                                                                ctx.R4 = 2;
                                                                // R1 = current halfword 2 through R6 + 2; R0 then
                                                                // holds the (x, y-1) pointer from offset 56 so its
                                                                // halfword 6 can be read.
                                                                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R4, 570827270U);
                                                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 56, 1585667715U);
                                                                ctx.R2 = 6;
                                                                ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 1179928148U);
                                                                ctx.R3 = ctx.R3 - 1;
                                                                ctx.R4 = ctx.R10;
                                                                AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                                                                // Offset 40 holds the address of element x of the R3
                                                                // array, so this reads that element for the second
                                                                // stack word. Offset 52 likewise yields element y of
                                                                // the stack-passed array.
                                                                ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 40, 2416021505U);
                                                                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 2618137613U);
                                                                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
                                                                ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 52, 2416087042U);
                                                                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 2550765577U);
                                                                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
                                                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 36, 4160747519U);
                                                                {
                                                                    // Adding 0 with flags copies R5 into R2 and sets N
                                                                    // and Z from it; C and V come out clear.
                                                                    uint _addL = ctx.R5;
                                                                    uint _addR = 0;
                                                                    uint _sum = _addL + _addR;
                                                                    ctx.N = (int)_sum < 0;
                                                                    ctx.Z = _sum == 0;
                                                                    ctx.C = _sum < _addL;
                                                                    ctx.V = ((_addL ^ _sum) & (_addR ^ _sum)) >> 31 != 0;
                                                                    ctx.R2 = _sum;
                                                                }
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                ctx.R14 = 0x0804E6D1;
                                                                Funcs.CreateHallway(ctx);
                                                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E6D0))
                                                                    return;
                                                                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 3, 0));
                                                                // Marks the link: the current record gets 1 in bytes
                                                                // 11 and 19, and record (x, y-1) gets 1 in byte 20.
                                                                // The other directions use the same scheme with byte
                                                                // pairs 20/19, 21/22 and 22/21.
                                                                ctx.R5 = ctx.R10;
                                                                AGBModern.Memory.Write8(ctx.R6 + 11, (byte)ctx.R5);
                                                                AGBModern.Memory.Write8(ctx.R6 + 19, (byte)ctx.R5);
                                                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 56, 3771457739U);
                                                                AGBModern.Memory.Write8(ctx.R0 + 20, (byte)ctx.R5);
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                hallwayCreated = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                // Second direction, toward (x, y+1). y is compared
                                                // with the y count minus 1, and N differing from V
                                                // means y < count - 1; with a count of 4, y values 0
                                                // to 2 qualify.
                                                if (!hallwayCreated)
                                                {
                                                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2));
                                                    // R0 = y count - 1 and R1 = y, the two sides of the
                                                    // test below.
                                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 20, 2567477512U);
                                                    ctx.R0 = ctx.R0 - 1;
                                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 32, 3661158968U);
                                                    {
                                                        uint _cmpL = ctx.R1;
                                                        uint _cmpR = ctx.R0;
                                                        uint _diff = _cmpL - _cmpR;
                                                        ctx.N = (int)_diff < 0;
                                                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                    }
                                                    if (ctx.N == ctx.V)
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    else
                                                    {
                                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                                                        // R9 is record (x, y+1); it is copied to R2 so its
                                                        // bytes can be read through a low register.
                                                        ctx.R2 = ctx.R9;
                                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 8, 3509899572U);
                                                        ctx.Z = ctx.R0 == 0;
                                                        if (!ctx.Z)
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        else
                                                        {
                                                            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 18, 3509702961U);
                                                            ctx.Z = ctx.R0 == 0;
                                                            if (!ctx.Z)
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            else
                                                            {
                                                                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                                ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 11, 3492728878U);
                                                                ctx.Z = ctx.R0 == 0;
                                                                if (ctx.Z)
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                else
                                                                {
                                                                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 10, 3490828305U);
                                                                    ctx.Z = ctx.R0 == 0;
                                                                    // R6 + 32 is the same record as R9, so the halfwords
                                                                    // at R6 + 32, 34, 36 and 38 are the neighbour's
                                                                    // halfwords 0, 2, 4 and 6.
                                                                    if (ctx.Z)
                                                                    {
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 1));
                                                                        ctx.R3 = 32;
                                                                        // R3 = 32 offsets from R6 into the next record,
                                                                        // giving the neighbour's halfword 0 directly when
                                                                        // its byte 10 is zero.
                                                                        ctx.R5 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R3, 1597071153U);
                                                                    }
                                                                    else
                                                                    {
                                                                        AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2));
                                                                        ctx.R3 = 32;
                                                                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R3, 606348324U);
                                                                        ctx.R0 = ctx.R0 + 1;
                                                                        ctx.R4 = 36;
                                                                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R4, 4030066741U);
                                                                        {
                                                                            uint _cmpL = ctx.R1;
                                                                            uint _cmpR = 1;
                                                                            uint _diff = _cmpL - _cmpR;
                                                                            ctx.N = (int)_diff < 0;
                                                                            ctx.Z = _diff == 0;
                                                                            ctx.C = _cmpL >= _cmpR;
                                                                            ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                                            ctx.R1 = _diff;
                                                                        }
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        ctx.R14 = 0x0804E711;
                                                                        Funcs.DungeonRandRange(ctx);
                                                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E710))
                                                                            return;
                                                                        AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2));
                                                                        ctx.R5 = ctx.R0;
                                                                        ctx.R1 = 34;
                                                                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 572924454U);
                                                                        ctx.R0 = ctx.R0 + 1;
                                                                        ctx.R2 = 38;
                                                                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R2, 4030066741U);
                                                                        {
                                                                            uint _cmpL = ctx.R1;
                                                                            uint _cmpR = 1;
                                                                            uint _diff = _cmpL - _cmpR;
                                                                            ctx.N = (int)_diff < 0;
                                                                            ctx.Z = _diff == 0;
                                                                            ctx.C = _cmpL >= _cmpR;
                                                                            ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                                            ctx.R1 = _diff;
                                                                        }
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        ctx.R14 = 0x0804E723;
                                                                        Funcs.DungeonRandRange(ctx);
                                                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E722))
                                                                            return;
                                                                        AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                                                    }
                                                                    // For this direction R1 is the current halfword 6
                                                                    // minus 1, R3 the neighbour's halfword 2, R0 the
                                                                    // draw at offset 36 and R2 taken from R5. The third
                                                                    // stack word is element y+1 of the stack-passed
                                                                    // array minus 1; the first two stack words match the
                                                                    // y-1 case.
                                                                    AGBModern.Scheduler.Cycles += (7 + LibRecomp.CPUTiming.ROMFetch(4, 2, 4, 6, 2));
                                                                    ctx.R4 = 6;
                                                                    // R1 = current halfword 6 - 1 and R3 = the halfword
                                                                    // at R6 + 34, the neighbour's halfword 2.
                                                                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R4, 539107362U);
                                                                    ctx.R1 = ctx.R1 - 1;
                                                                    ctx.R0 = 34;
                                                                    ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R0, 2449510912U);
                                                                    ctx.R2 = ctx.R10;
                                                                    AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                                                                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 40, 2416021505U);
                                                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 2584582669U);
                                                                    AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
                                                                    // Offset 52 points at element y of the stack-passed
                                                                    // array, so reading 4 bytes further gives element
                                                                    // y+1.
                                                                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 52, 939603969U);
                                                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 4, 2416087042U);
                                                                    ctx.R0 = ctx.R0 - 1;
                                                                    AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
                                                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 36, 4160747519U);
                                                                    {
                                                                        uint _addL = ctx.R5;
                                                                        uint _addR = 0;
                                                                        uint _sum = _addL + _addR;
                                                                        ctx.N = (int)_sum < 0;
                                                                        ctx.Z = _sum == 0;
                                                                        ctx.C = _sum < _addL;
                                                                        ctx.V = ((_addL ^ _sum) & (_addR ^ _sum)) >> 31 != 0;
                                                                        ctx.R2 = _sum;
                                                                    }
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 0x0804E74D;
                                                                    Funcs.CreateHallway(ctx);
                                                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E74C))
                                                                        return;
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                                                                    // Current record gets 1 in bytes 11 and 20, and
                                                                    // record (x, y+1) gets 1 in byte 19.
                                                                    ctx.R3 = ctx.R10;
                                                                    AGBModern.Memory.Write8(ctx.R6 + 11, (byte)ctx.R3);
                                                                    AGBModern.Memory.Write8(ctx.R6 + 20, (byte)ctx.R3);
                                                                    ctx.R4 = ctx.R9;
                                                                    AGBModern.Memory.Write8(ctx.R4 + 19, (byte)ctx.R3);
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    hallwayCreated = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Third direction, toward (x-1, y), taken only when
                                                // x > 0.
                                                if (!hallwayCreated)
                                                {
                                                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                    // R0 = x; Z set or N differing from V means x <= 0,
                                                    // which skips this direction.
                                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 28, 3711229236U);
                                                    {
                                                        uint _cmpL = ctx.R0;
                                                        uint _cmpR = 0;
                                                        uint _diff = _cmpL - _cmpR;
                                                        ctx.N = (int)_diff < 0;
                                                        ctx.Z = _diff == 0;
                                                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                    }
                                                    if (ctx.Z || ctx.N != ctx.V)
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    else
                                                    {
                                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                        // R7 is record (x-1, y), which stays a low register,
                                                        // so its bytes are read directly.
                                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 8, 3509702961U);
                                                        ctx.Z = ctx.R0 == 0;
                                                        if (!ctx.Z)
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        else
                                                        {
                                                            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                            ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 18, 3509506350U);
                                                            ctx.Z = ctx.R0 == 0;
                                                            if (!ctx.Z)
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            else
                                                            {
                                                                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                                ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 11, 3492532267U);
                                                                ctx.Z = ctx.R0 == 0;
                                                                if (ctx.Z)
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                else
                                                                {
                                                                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 10, 3490828305U);
                                                                    ctx.Z = ctx.R0 == 0;
                                                                    // Neighbour byte 10 zero: R3 takes its halfword 2
                                                                    // directly.
                                                                    if (ctx.Z)
                                                                    {
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 1));
                                                                        ctx.R0 = 2;
                                                                        // R0 = 2 serves as the index register, since Thumb
                                                                        // signed halfword loads take only a register offset.
                                                                        ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R0, 1584422512U);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Otherwise two draws are made inside the neighbour;
                                                                        // R3 takes the result drawn from halfwords 2 and 6.
                                                                        AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2));
                                                                        ctx.R1 = 0;
                                                                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R1, 570696196U);
                                                                        ctx.R0 = ctx.R0 + 1;
                                                                        ctx.R2 = 4;
                                                                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R2, 4030066741U);
                                                                        {
                                                                            uint _cmpL = ctx.R1;
                                                                            uint _cmpR = 1;
                                                                            uint _diff = _cmpL - _cmpR;
                                                                            ctx.N = (int)_diff < 0;
                                                                            ctx.Z = _diff == 0;
                                                                            ctx.C = _cmpL >= _cmpR;
                                                                            ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                                            ctx.R1 = _diff;
                                                                        }
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        ctx.R14 = 0x0804E787;
                                                                        Funcs.DungeonRandRange(ctx);
                                                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E786))
                                                                            return;
                                                                        AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2));
                                                                        ctx.R3 = 2;
                                                                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R3, 604382214U);
                                                                        ctx.R0 = ctx.R0 + 1;
                                                                        ctx.R4 = 6;
                                                                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R4, 4030066741U);
                                                                        {
                                                                            uint _cmpL = ctx.R1;
                                                                            uint _cmpR = 1;
                                                                            uint _diff = _cmpL - _cmpR;
                                                                            ctx.N = (int)_diff < 0;
                                                                            ctx.Z = _diff == 0;
                                                                            ctx.C = _cmpL >= _cmpR;
                                                                            ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                                            ctx.R1 = _diff;
                                                                        }
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        ctx.R14 = 0x0804E797;
                                                                        Funcs.DungeonRandRange(ctx);
                                                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E796))
                                                                            return;
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                                        ctx.R3 = ctx.R0;
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    }
                                                                    // For x-direction hallways R1 is R5, the draw made
                                                                    // from the current record's halfwords 2 and 6. Here
                                                                    // R0 is the current halfword 0, R2 the neighbour's
                                                                    // halfword 0 minus 1 and R3 the neighbour value
                                                                    // chosen above. The stack words are 0, element x of
                                                                    // the R3 array and element y of the stack-passed
                                                                    // array.
                                                                    AGBModern.Scheduler.Cycles += (6 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 6, 2));
                                                                    ctx.R1 = 0;
                                                                    // R0 = current halfword 0. R6 is still record (x,
                                                                    // y), since the pointers move only at the end of the
                                                                    // y step.
                                                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 1597660986U);
                                                                    ctx.R4 = 0;
                                                                    ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R4, 553656576U);
                                                                    ctx.R2 = ctx.R2 - 1;
                                                                    ctx.R1 = 0;
                                                                    // The first stack word is 0 for both x directions,
                                                                    // unlike the 1 passed for the y directions.
                                                                    AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                                                                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 40, 2432798977U);
                                                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 2618137613U);
                                                                    AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                                                                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 52, 2432864514U);
                                                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 472456233U);
                                                                    AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R1);
                                                                    {
                                                                        uint _addL = ctx.R5;
                                                                        uint _addR = 0;
                                                                        uint _sum = _addL + _addR;
                                                                        ctx.N = (int)_sum < 0;
                                                                        ctx.Z = _sum == 0;
                                                                        ctx.C = _sum < _addL;
                                                                        ctx.V = ((_addL ^ _sum) & (_addR ^ _sum)) >> 31 != 0;
                                                                        ctx.R1 = _sum;
                                                                    }
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 0x0804E7BF;
                                                                    Funcs.CreateHallway(ctx);
                                                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E7BE))
                                                                        return;
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                                                                    // Current record gets 1 in bytes 11 and 21, and
                                                                    // record (x-1, y) gets 1 in byte 22.
                                                                    ctx.R5 = ctx.R10;
                                                                    AGBModern.Memory.Write8(ctx.R6 + 11, (byte)ctx.R5);
                                                                    AGBModern.Memory.Write8(ctx.R6 + 21, (byte)ctx.R5);
                                                                    AGBModern.Memory.Write8(ctx.R7 + 22, (byte)ctx.R5);
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    hallwayCreated = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Last direction, toward (x+1, y). x must be below
                                                // the x count minus 1, and no flag is set afterwards
                                                // because nothing follows it.
                                                if (!hallwayCreated)
                                                {
                                                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2));
                                                    // R0 = x count - 1 and R1 = x. N != V means x <
                                                    // count - 1, so the last column never tries this
                                                    // direction.
                                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16, 2567411975U);
                                                    ctx.R0 = ctx.R0 - 1;
                                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 28, 3662731856U);
                                                    {
                                                        uint _cmpL = ctx.R1;
                                                        uint _cmpR = ctx.R0;
                                                        uint _diff = _cmpL - _cmpR;
                                                        ctx.N = (int)_diff < 0;
                                                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                    }
                                                    if (ctx.N == ctx.V)
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    else
                                                    {
                                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                                                        // R8 is record (x+1, y), copied to R2 for the byte
                                                        // reads.
                                                        ctx.R2 = ctx.R8;
                                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 8, 3511472460U);
                                                        ctx.Z = ctx.R0 == 0;
                                                        if (!ctx.Z)
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        else
                                                        {
                                                            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 18, 3511275849U);
                                                            ctx.Z = ctx.R0 == 0;
                                                            if (!ctx.Z)
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            else
                                                            {
                                                                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                                ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 11, 3494301766U);
                                                                ctx.Z = ctx.R0 == 0;
                                                                if (ctx.Z)
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                else
                                                                {
                                                                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 10, 3490893842U);
                                                                    ctx.Z = ctx.R0 == 0;
                                                                    if (ctx.Z)
                                                                    {
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 1));
                                                                        ctx.R4 = ctx.R8;
                                                                        ctx.R0 = 2;
                                                                        // R8 goes through R4 because Thumb halfword loads
                                                                        // take only R0 to R7 as base.
                                                                        ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R0, 1584422512U);
                                                                    }
                                                                    else
                                                                    {
                                                                        AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2));
                                                                        ctx.R3 = 0;
                                                                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 604251140U);
                                                                        ctx.R0 = ctx.R0 + 1;
                                                                        ctx.R4 = 4;
                                                                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R4, 4030066741U);
                                                                        {
                                                                            uint _cmpL = ctx.R1;
                                                                            uint _cmpR = 1;
                                                                            uint _diff = _cmpL - _cmpR;
                                                                            ctx.N = (int)_diff < 0;
                                                                            ctx.Z = _diff == 0;
                                                                            ctx.C = _cmpL >= _cmpR;
                                                                            ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                                            ctx.R1 = _diff;
                                                                        }
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        ctx.R14 = 0x0804E7FD;
                                                                        Funcs.DungeonRandRange(ctx);
                                                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E7FC))
                                                                            return;
                                                                        AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2));
                                                                        ctx.R1 = ctx.R8;
                                                                        ctx.R2 = 2;
                                                                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 587604742U);
                                                                        ctx.R0 = ctx.R0 + 1;
                                                                        ctx.R3 = 6;
                                                                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 4030066741U);
                                                                        {
                                                                            uint _cmpL = ctx.R1;
                                                                            uint _cmpR = 1;
                                                                            uint _diff = _cmpL - _cmpR;
                                                                            ctx.N = (int)_diff < 0;
                                                                            ctx.Z = _diff == 0;
                                                                            ctx.C = _cmpL >= _cmpR;
                                                                            ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                                            ctx.R1 = _diff;
                                                                        }
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        ctx.R14 = 0x0804E80F;
                                                                        Funcs.DungeonRandRange(ctx);
                                                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E80E))
                                                                            return;
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                                        ctx.R3 = ctx.R0;
                                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    }
                                                                    // R0 = current halfword 4 minus 1, R2 = neighbour
                                                                    // halfword 0, R3 = the neighbour choice and R1 from
                                                                    // R5. The stack words are 0, element x+1 of the R3
                                                                    // array minus 1, and element y of the stack-passed
                                                                    // array.
                                                                    AGBModern.Scheduler.Cycles += (6 + LibRecomp.CPUTiming.ROMFetch(5, 2, 4, 5, 2));
                                                                    ctx.R1 = 4;
                                                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 1178879556U);
                                                                    ctx.R0 = ctx.R0 - 1;
                                                                    ctx.R4 = ctx.R8;
                                                                    ctx.R1 = 0;
                                                                    ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 2432733440U);
                                                                    ctx.R1 = 0;
                                                                    AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                                                                    // Offset 40 addresses element x of the R3 array;
                                                                    // reading at +4 gives element x+1, which is
                                                                    // decremented before it becomes the second stack
                                                                    // word.
                                                                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 40, 956381441U);
                                                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 4, 2432798977U);
                                                                    ctx.R1 = ctx.R1 - 1;
                                                                    AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                                                                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 52, 2432864514U);
                                                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 472456233U);
                                                                    AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R1);
                                                                    {
                                                                        uint _addL = ctx.R5;
                                                                        uint _addR = 0;
                                                                        uint _sum = _addL + _addR;
                                                                        ctx.N = (int)_sum < 0;
                                                                        ctx.Z = _sum == 0;
                                                                        ctx.C = _sum < _addL;
                                                                        ctx.V = ((_addL ^ _sum) & (_addR ^ _sum)) >> 31 != 0;
                                                                        ctx.R1 = _sum;
                                                                    }
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 0x0804E83D;
                                                                    Funcs.CreateHallway(ctx);
                                                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E83C))
                                                                        return;
                                                                    // Current record gets 1 in bytes 11 and 22, and
                                                                    // record (x+1, y) gets 1 in byte 21.
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                                                                    ctx.R5 = ctx.R10;
                                                                    AGBModern.Memory.Write8(ctx.R6 + 11, (byte)ctx.R5);
                                                                    AGBModern.Memory.Write8(ctx.R6 + 22, (byte)ctx.R5);
                                                                    ctx.R0 = ctx.R8;
                                                                    AGBModern.Memory.Write8(ctx.R0 + 21, (byte)ctx.R5);
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Tile update for a record that does not try hallways.
                                        // GetTileMut receives the current record's signed halfword
                                        // 0 in R0 and halfword 2 in R1, and its R0 result is used
                                        // as the tile's address.
                                        if (clearCell)
                                        {
                                            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 3, 0, 2));
                                            ctx.R1 = 0;
                                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 1588682417U);
                                            ctx.R2 = 2;
                                            ctx.N = (int)ctx.R2 < 0;
                                            ctx.Z = ctx.R2 == 0;
                                            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R2, 4271832734U);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0804E855;
                                            Funcs.GetTileMut(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E854))
                                                return;
                                            // Halfword 0 of the tile loses bits 0 and 1 (mask
                                            // 0xFFFC). Halfword 4 is masked with 0xFFFE, 0xFFFD
                                            // and then 0xFFFB (R3 - 1), clearing bits 0 to 2. For
                                            // example 0x0007 at offset 0 becomes 0x0004, and
                                            // 0x000F at offset 4 becomes 0x0008.
                                            AGBModern.Scheduler.Cycles += (5 + LibRecomp.CPUTiming.ROMFetch(9, 5, 3, 3, 2));
                                            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 471473178U);
                                            ctx.R3 = 65532;
                                            ctx.R2 = ctx.R3;
                                            ctx.R1 = ctx.R1 & ctx.R2;
                                            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 4, 471997474U);
                                            ctx.R4 = 65534;
                                            ctx.R2 = ctx.R4;
                                            ctx.R1 = ctx.R1 & ctx.R2;
                                            ctx.R5 = 65533;
                                            ctx.R2 = ctx.R5;
                                            ctx.R1 = ctx.R1 & ctx.R2;
                                            ctx.R3 = ctx.R3 - 1;
                                            ctx.R2 = ctx.R3;
                                            ctx.R1 = ctx.R1 & ctx.R2;
                                            AGBModern.Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
                                        }
                                    }
                                }
                            }
                            // Moves every per-y value on by one record: the four record pointers
                            // and offsets 56 and 60 by 32, and the stack-array pointer at 52 by 4.
                            // The 32 goes through R4 for R8 and R9 because Thumb cannot add an
                            // immediate to a high register.
                            AGBModern.Scheduler.Cycles += (5 + LibRecomp.CPUTiming.ROMFetch(6, 4, 5, 4, 1));
                            ctx.R4 = 32;
                            ctx.R8 = ctx.R8 + ctx.R4;
                            ctx.R6 = ctx.R6 + 32;
                            ctx.R7 = ctx.R7 + 32;
                            ctx.R9 = ctx.R9 + ctx.R4;
                            ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 52, 2500695309U);
                            ctx.R5 = ctx.R5 + 4;
                            AGBModern.Memory.Write32(ctx.R13 + 52, ctx.R5);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 56, 2416873486U);
                            ctx.R0 = ctx.R0 + 32;
                            AGBModern.Memory.Write32(ctx.R13 + 56, ctx.R0);
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 60, 2433716495U);
                            ctx.R1 = ctx.R1 + 32;
                            AGBModern.Memory.Write32(ctx.R13 + 60, ctx.R1);
                            // y is incremented and compared with the y count; N equal to V means y
                            // >= count, which ends the column.
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 32, 2450035208U);
                            ctx.R2 = ctx.R2 + 1;
                            AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R2);
                            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 3657488896U);
                            {
                                uint _cmpL = ctx.R2;
                                uint _cmpR = ctx.R3;
                                uint _diff = _cmpL - _cmpR;
                                ctx.N = (int)_diff < 0;
                                ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                            }
                            if (ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        }
                    }
                    else
                        AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1));
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 44, 2634325252U);
                    // x takes the value saved at offset 44, and the first pass ends once it
                    // reaches the x count.
                    AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R4);
                    ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 16, 3657488896U);
                    {
                        uint _cmpL = ctx.R4;
                        uint _cmpR = ctx.R5;
                        uint _diff = _cmpL - _cmpR;
                        ctx.N = (int)_diff < 0;
                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                    }
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0) + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
            }
            // Second pass: x restarts at 0, and the same signed test against the x count decides
            // whether any column is visited.
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 0));
            ctx.R6 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R6);
            // R0 = x count; with R6 = 0 the block below compares 0 against it.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16, 3664435818U);
            {
                uint _cmpL = ctx.R6;
                uint _cmpR = ctx.R0;
                uint _diff = _cmpL - _cmpR;
                ctx.N = (int)_diff < 0;
                ctx.Z = _diff == 0;
                ctx.C = _cmpL >= _cmpR;
                ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
            }
            if (ctx.N == ctx.V)
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                while (true)
                {
                    // Head of the x loop of the second pass.
                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 2, 0));
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        LibRecomp.Recomp.HandleEvents(ctx);
                    // y restarts at 0 and offset 44 again carries x+1; a y count of zero or less
                    // skips the record loop.
                    ctx.R1 = 0;
                    AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R1);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 28, 2450231819U);
                    ctx.R2 = ctx.R2 + 1;
                    AGBModern.Memory.Write32(ctx.R13 + 44, ctx.R2);
                    // R3 = y count; R1 is 0, so the test is 0 < y count.
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 3663583837U);
                    {
                        uint _cmpL = ctx.R1;
                        uint _cmpR = ctx.R3;
                        uint _diff = _cmpL - _cmpR;
                        ctx.N = (int)_diff < 0;
                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                    }
                    if (ctx.N == ctx.V)
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 28, 1184974497U);
                        // R9 keeps x*16 for the whole column; after each GetTileMut call it
                        // restores R3 so (x*16 - x)*32 can be rebuilt.
                        ctx.R4 = ctx.R4 << 4;
                        ctx.R9 = ctx.R4;
                        while (true)
                        {
                            // Head of the y loop of the second pass.
                            AGBModern.Scheduler.Cycles += (4 + LibRecomp.CPUTiming.ROMFetch(5, 1, 5, 0, 4));
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                LibRecomp.Recomp.HandleEvents(ctx);
                            // R2 = y*32 and R4 = base + x*480, so R1 = R2 + R4 is record (x, y).
                            // For x = 1 and y = 2: R3 = 16, R0 = 15*32 = 480 and R1 = base + 544.
                            // R8 keeps y*32.
                            ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 32, 2651299335U);
                            ctx.R2 = ctx.R5 << 5;
                            ctx.R6 = LibRecomp.Loads.Word(ctx.R13 + 28, 462953368U);
                            ctx.R3 = ctx.R6 << 4;
                            ctx.R0 = ctx.R3 - ctx.R6;
                            ctx.R0 = ctx.R0 << 5;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 12, 420550929U);
                            ctx.R4 = ctx.R0 + ctx.R1;
                            ctx.R1 = ctx.R2 + ctx.R4;
                            // Only records whose bytes 8, 17, 11 and 15 are all zero have their
                            // tiles touched. Every record the first pass linked has byte 11 set to
                            // 1 and is skipped here.
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 8, 889271553U);
                            ctx.R8 = ctx.R2;
                            // y+1 is computed now and saved at offset 48 because R5 is reused
                            // below as the i counter.
                            ctx.R5 = ctx.R5 + 1;
                            AGBModern.Memory.Write32(ctx.R13 + 48, ctx.R5);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z)
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 17, 3510882627U);
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z)
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                else
                                {
                                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 11, 3510686016U);
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z)
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 15, 3510489405U);
                                        ctx.Z = ctx.R0 == 0;
                                        if (!ctx.Z)
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        else
                                        {
                                            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2));
                                            ctx.R6 = 0;
                                            // Loop over i starting at signed halfword 0 (R5) and
                                            // running while i < signed halfword 4 (R0).
                                            ctx.R5 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R6, 1602772872U);
                                            ctx.R6 = 4;
                                            // N == V after this compare means halfword 0 >=
                                            // halfword 4, an empty i range, and the record changes
                                            // nothing.
                                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R6, 3661093431U);
                                            {
                                                uint _cmpL = ctx.R5;
                                                uint _cmpR = ctx.R0;
                                                uint _diff = _cmpL - _cmpR;
                                                ctx.N = (int)_diff < 0;
                                                ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                            }
                                            if (ctx.N == ctx.V)
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            else
                                            {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                // R10 = column base (R4 = base + x*480); together
                                                // with R8 = y*32 it rebuilds the record address
                                                // inside the j loop.
                                                ctx.R10 = ctx.R4;
                                                while (true)
                                                {
                                                    // Head of the i loop.
                                                    AGBModern.Scheduler.Cycles += (4 + LibRecomp.CPUTiming.ROMFetch(5, 0, 4, 0, 4));
                                                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                                        LibRecomp.Recomp.HandleEvents(ctx);
                                                    // Rebuilds the record address because R0 to R3 are
                                                    // not preserved across calls under the ARM
                                                    // convention. R3 is x*16 (from R9 after the first
                                                    // i), R1 is x, R0 = (R3 - R1)*32 plus the base, plus
                                                    // R2 = y*32.
                                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 28, 20971840U);
                                                    ctx.R0 = ctx.R3 - ctx.R1;
                                                    ctx.R0 = ctx.R0 << 5;
                                                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 12, 403707920U);
                                                    ctx.R0 = ctx.R0 + ctx.R3;
                                                    ctx.R0 = ctx.R2 + ctx.R0;
                                                    ctx.R6 = 2;
                                                    // j runs from signed halfword 2 (R4) while j <
                                                    // signed halfword 6 (R0); an empty j range skips the
                                                    // tile loop for this i.
                                                    ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R6, 1581276736U);
                                                    ctx.R1 = 6;
                                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 1115964036U);
                                                    // R7 = i + 1, kept across the j loop because R5 is
                                                    // handed to GetTileMut on every call.
                                                    ctx.R7 = ctx.R5 + 1;
                                                    {
                                                        uint _cmpL = ctx.R4;
                                                        uint _cmpR = ctx.R0;
                                                        uint _diff = _cmpL - _cmpR;
                                                        ctx.N = (int)_diff < 0;
                                                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                    }
                                                    if (ctx.N == ctx.V)
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    else
                                                    {
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                        // R6 = y*32 + column base, the same record, held in
                                                        // a register the tile loop can read halfword 6
                                                        // through after each call.
                                                        ctx.R6 = ctx.R8;
                                                        ctx.R6 = ctx.R6 + ctx.R10;
                                                        while (true)
                                                        {
                                                            // Head of the j loop. GetTileMut gets R0 = i and R1
                                                            // = j, the same halfword 0 / halfword 2 order as the
                                                            // first-pass tile call.
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                                                LibRecomp.Recomp.HandleEvents(ctx);
                                                            ctx.R0 = ctx.R5;
                                                            {
                                                                uint _addL = ctx.R4;
                                                                uint _addR = 0;
                                                                uint _sum = _addL + _addR;
                                                                ctx.N = (int)_sum < 0;
                                                                ctx.Z = _sum == 0;
                                                                ctx.C = _sum < _addL;
                                                                ctx.V = ((_addL ^ _sum) & (_addR ^ _sum)) >> 31 != 0;
                                                                ctx.R1 = _sum;
                                                            }
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            ctx.R14 = 0x0804E92F;
                                                            Funcs.GetTileMut(ctx);
                                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804E92E))
                                                                return;
                                                            // Tile halfword 0 loses bits 0 and 1. R3 then walks
                                                            // 65532, 65533, 65534, 65531, so halfword 4 is
                                                            // masked with 0xFFFD, 0xFFFE and 0xFFFB, clearing
                                                            // bits 0 to 2.
                                                            AGBModern.Scheduler.Cycles += (4 + LibRecomp.CPUTiming.ROMFetch(12, 4, 5, 2, 2));
                                                            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R0, 471407641U);
                                                            ctx.R3 = 65532;
                                                            ctx.R1 = ctx.R3;
                                                            ctx.R2 = ctx.R2 & ctx.R1;
                                                            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R2);
                                                            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R0 + 4, 471407641U);
                                                            ctx.R3 = ctx.R3 + 1;
                                                            ctx.R1 = ctx.R3;
                                                            ctx.R2 = ctx.R2 & ctx.R1;
                                                            ctx.R3 = ctx.R3 + 1;
                                                            ctx.R1 = ctx.R3;
                                                            ctx.R2 = ctx.R2 & ctx.R1;
                                                            ctx.R3 = ctx.R3 - 3;
                                                            ctx.R1 = ctx.R3;
                                                            ctx.R2 = ctx.R2 & ctx.R1;
                                                            AGBModern.Memory.Write16(ctx.R0 + 4, (ushort)ctx.R2);
                                                            // Byte 9 of the tile gets 255, whatever it held
                                                            // before.
                                                            ctx.R1 = 255;
                                                            AGBModern.Memory.Write8(ctx.R0 + 9, (byte)ctx.R1);
                                                            // j advances and is compared with halfword 6, reread
                                                            // from R6 each time; N equal to V means j >=
                                                            // halfword 6. With halfwords 2 and 6 of 3 and 6, the
                                                            // tiles j = 3, 4, 5 are visited.
                                                            ctx.R4 = ctx.R4 + 1;
                                                            ctx.R1 = 6;
                                                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 3689208804U);
                                                            {
                                                                uint _cmpL = ctx.R4;
                                                                uint _cmpR = ctx.R0;
                                                                uint _diff = _cmpL - _cmpR;
                                                                ctx.N = (int)_diff < 0;
                                                                ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                            }
                                                            if (ctx.N == ctx.V)
                                                                break;
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                    }
                                                    // After the j loop, i takes R7, and R2 and R3 are
                                                    // restored from R8 and R9 before halfword 4 is
                                                    // reread from a rebuilt record address. With
                                                    // halfwords 0 and 4 of 10 and 13, i runs 10 to 12,
                                                    // so together with j = 3 to 5 nine tiles are
                                                    // updated.
                                                    AGBModern.Scheduler.Cycles += (3 + LibRecomp.CPUTiming.ROMFetch(7, 0, 3, 0, 3));
                                                    ctx.R5 = ctx.R7;
                                                    ctx.R2 = ctx.R8;
                                                    ctx.R3 = ctx.R9;
                                                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 28, 20971840U);
                                                    ctx.R0 = ctx.R3 - ctx.R4;
                                                    ctx.R0 = ctx.R0 << 5;
                                                    ctx.R6 = LibRecomp.Loads.Word(ctx.R13 + 12, 403707920U);
                                                    ctx.R0 = ctx.R0 + ctx.R6;
                                                    ctx.R0 = ctx.R2 + ctx.R0;
                                                    ctx.R1 = 4;
                                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3687373768U);
                                                    {
                                                        uint _cmpL = ctx.R5;
                                                        uint _cmpR = ctx.R0;
                                                        uint _diff = _cmpL - _cmpR;
                                                        ctx.N = (int)_diff < 0;
                                                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                                                    }
                                                    if (ctx.N == ctx.V)
                                                        break;
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // y takes the value saved at offset 48; the column ends once y reaches
                            // the y count.
                            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1));
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 48, 2600835845U);
                            AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R2);
                            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 3685014436U);
                            {
                                uint _cmpL = ctx.R2;
                                uint _cmpR = ctx.R3;
                                uint _diff = _cmpL - _cmpR;
                                ctx.N = (int)_diff < 0;
                                ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                            }
                            if (ctx.N == ctx.V)
                                break;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // x takes the value at offset 44; the second pass ends once x reaches the x
                    // count.
                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1));
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 44, 2634325252U);
                    AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R4);
                    ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 16, 3683965844U);
                    {
                        uint _cmpL = ctx.R4;
                        uint _cmpR = ctx.R5;
                        uint _diff = _cmpL - _cmpR;
                        ctx.N = (int)_diff < 0;
                        ctx.Z = _diff == 0;
                        ctx.C = _cmpL >= _cmpR;
                        ctx.V = ((_cmpL ^ _cmpR) & (_cmpL ^ _diff)) >> 31 != 0;
                    }
                    if (ctx.N == ctx.V)
                        break;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Epilogue: drops the 64-byte frame, pops three words and moves them to R8 to R10,
            // then pops R4 to R7, undoing the pushes in reverse order.
            AGBModern.Scheduler.Cycles += (3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2));
            ctx.R13 = ctx.R13 + 64;
            uint _tmpAddr_28 = ctx.R13;
            uint _tmp_28 = _tmpAddr_28;
            // R3, R4 and R5 get the caller's R8, R9 and R10 in the order they were pushed.
            ctx.R3 = AGBModern.Memory.Read32(_tmp_28, 1184974497U);
            ctx.R4 = AGBModern.Memory.Read32(_tmp_28 + 4, 1184974497U);
            ctx.R5 = AGBModern.Memory.Read32(_tmp_28 + 8, 1184974497U);
            // Same SequentialSaving adjustment as for the pushes, applied here to the three-word
            // load and below to the four-word one.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_tmp_28, 3);
            ctx.R13 = _tmpAddr_28 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _tmpAddr_18 = ctx.R13;
            uint _tmp_18 = _tmpAddr_18;
            // Pops the caller's R4 to R7 from the first pushed block.
            ctx.R4 = AGBModern.Memory.Read32(_tmp_18, 1191200512U);
            ctx.R5 = AGBModern.Memory.Read32(_tmp_18 + 4, 1191200512U);
            ctx.R6 = AGBModern.Memory.Read32(_tmp_18 + 8, 1191200512U);
            ctx.R7 = AGBModern.Memory.Read32(_tmp_18 + 12, 1191200512U);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_tmp_18, 4);
            ctx.R13 = _tmpAddr_18 + 16;
            uint _tmpAddr_12 = ctx.R13;
            uint _tmp_12 = _tmpAddr_12;
            // The last word pushed, the entry R14, is popped into R0 as the branch target.
            ctx.R0 = AGBModern.Memory.Read32(_tmp_12, 0U);
            ctx.R13 = _tmpAddr_12 + 4;
            // JumpCycles is charged for the branch, with bit 0 giving the Thumb state. A target
            // equal to the entry R14 with bit 0 cleared needs nothing more, since returning from
            // this C# method is how each call site in this method resumes after its callee.
            uint _bxAddr12 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_bxAddr12, (_bxAddr12 & 1u) != 0);
            if ((_bxAddr12 & ~1u) != lr)
            {
                // Unsigned range test: T - 0x0804E592 < 1046 holds only for 0x0804E592 <= T <
                // 0x0804E9A8, because lower addresses wrap to huge values. For T = 0x0804E600 the
                // difference is 110, so JumpError is thrown with the method name and 0x0804E998. A
                // target outside the range is handed to IndirectJump with bit 0 intact.
                if ((_bxAddr12 & ~1u) - 0x0804E592U < 1046U)
                    throw LibRecomp.Recomp.JumpError("EnsureConnectedGrid", 0x0804E998U, _bxAddr12);
                LibRecomp.Recomp.IndirectJump(ctx, _bxAddr12);
            }
        }
    }
}
