/*
 * Walks a two-dimensional grid of 32-byte cell records whose base address arrives in R0, and
 * handles each cell whose byte at offset 8 is zero. Such a cell gets either a randomly sized
 * rectangle of tiles or a single tile, depending on its byte at offset 0x0A, and the chosen bounds
 * are written back into the record. Column boundaries come from a word array passed in R3 and row
 * boundaries from a word array passed on the stack, so cell i, j lies between boundary entries i
 * and i+1 across and j and j+1 down. Sizes and positions come from DungeonRandRange and
 * DungeonRandInt, and tiles are reached through GetTileMut, whose returned pointer is patched in
 * place. All state lives in the emulated registers of ctx and on the emulated stack through
 * Memory, while Scheduler.Cycles is charged as the code runs and HandleEvents is called whenever
 * it reaches NextEvent.
 */
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs come from ctx. R0 is the base of the cell records, R1 the column count, R2 the
        /// row count and R3 a pointer to the column boundary words. Two more words sit at the
        /// caller's SP and SP+4: a pointer to the row boundary words and a flag word. The method
        /// restores R4–R10 and SP before it leaves through the address it popped from the stack.
        /// </summary>
        public static void CreateRoomsAndAnchors(LibRecomp.RecompContext ctx)
        {
        // The entry return address is kept with bit 0 cleared so that the exit path can tell a
        // plain return (the popped address matches) from a return that was redirected through the
        // stack.
        var oldReturnAddress = ctx.R14 & ~1U;
        // Each straight-line block first adds its fetch cost to Scheduler.Cycles. Where a check
        // follows, HandleEvents runs once the count reaches NextEvent, before any further emulated
        // memory access; every loop iteration opens with the same pair.
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 5, 5, 3, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
        {
        // Emulates pushing R4–R7 and LR: five words are stored upward from SP-20, with the lowest
        // register at the lowest address, which is the layout the matching pops at the end expect.
        var paramBase_1 = ctx.R13 - 20U;
        Memory.Write32(paramBase_1 + 0x00000000, ctx.R4);
        Memory.Write32(paramBase_1 + 0x00000004, ctx.R5);
        Memory.Write32(paramBase_1 + 0x00000008, ctx.R6);
        Memory.Write32(paramBase_1 + 0x0000000C, ctx.R7);
        Memory.Write32(paramBase_1 + 0x00000010, ctx.R14);
        // The cycle count is reduced by SequentialSaving for the five back-to-back stores; every
        // multi-word transfer in this method gets the same adjustment.
        Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(paramBase_1, 5);
        }
        // SP is lowered only after the stores, giving the full-descending stack the pops at the
        // end assume.
        ctx.R13 -= 20U;
        // R8–R10 are copied into R5–R7, whose own values are already saved, so that they can be
        // pushed as the next three words; the exit path reverses this through R3–R5.
        ctx.R7 = ctx.R10;
        ctx.R6 = ctx.R9;
        ctx.R5 = ctx.R8;
        {
        var paramBase_2 = ctx.R13 - 12U;
        Memory.Write32(paramBase_2 + 0x00000000, ctx.R5);
        Memory.Write32(paramBase_2 + 0x00000004, ctx.R6);
        Memory.Write32(paramBase_2 + 0x00000008, ctx.R7);
        Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(paramBase_2, 3);
        }
        // The 12 bytes for R8–R10 plus 56 bytes of locals make, together with the first 20 bytes,
        // an 88-byte frame. That is why the caller's two stack arguments are read at SP+0x58 and
        // SP+0x5C below.
        ctx.R13 -= 12U;
        ctx.R13 -= 56U;
        {
        // Spills the four register arguments to SP+0..SP+0xC so they survive the calls below.
        // Other slots: 0x10 rectangle counter, 0x14 row index j, 0x18 rowBounds[j]+2, 0x1C j*32,
        // 0x20 counter+1, 0x24 i+1, 0x28 j+1, 0x2C i*16, and 0x30 and 0x34 for values that must
        // outlive a call.
        var paramBase_3 = ctx.R13 - 0;
        Memory.Write32(paramBase_3 + 0x00000000, ctx.R0);
        Memory.Write32(paramBase_3 + 0x00000004, ctx.R1);
        Memory.Write32(paramBase_3 + 0x00000008, ctx.R2);
        Memory.Write32(paramBase_3 + 0x0000000C, ctx.R3);
        }
        // The rectangle counter at SP+0x10 and the row index at SP+0x14 both start at zero.
        ctx.R0 = 0x00000000;
        Memory.Write32(ctx.R13 + 0x00000010, ctx.R0);
        ctx.R1 = 0x00000000;
        Memory.Write32(ctx.R13 + 0x00000014, ctx.R1);
        {
            // Flags are computed the way an ARM compare sets them. The signed tests below read N
            // != V as less-than, N == V as greater-or-equal, and Z || N != V as less-or-equal.
            // Here 0 is tested against the row count, so a zero or negative count skips straight
            // to the exit path.
            uint left = ctx.R1;
            uint right = ctx.R2;
            uint result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        }
        if (ctx.N != ctx.V)
        {
            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Row loop over j. The index lives only in the frame at SP+0x14, because every low
            // register is reused by the column loop and by the calls.
            while (true)
            {
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                // The column index i is kept in R10 for the whole column loop and restarts at zero
                // for every row.
                ctx.R2 = 0x00000000;
                ctx.R10 = ctx.R2;
                // j+1 is stored now and copied back into SP+0x14 only at the bottom of the row
                // loop, so SP+0x14 keeps the current j for every read made inside the body.
                ctx.R3 = Word(ctx.R13 + 0x00000014, 2466943754u);
                ctx.R3 = ctx.R3 + 0x00000001;
                Memory.Write32(ctx.R13 + 0x00000028, ctx.R3);
                ctx.R4 = Word(ctx.R13 + 0x00000004, 3674266368u);
                {
                    // Same signed less-than test against the column count at SP+4; with zero or
                    // fewer columns the row does nothing but charge branch cycles.
                    uint left = ctx.R10;
                    uint right = ctx.R4;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                    // j*32 is the byte offset of row j inside one column's block of records; it is
                    // saved at SP+0x1C and reused whenever the record address is rebuilt.
                    ctx.R5 = Word(ctx.R13 + 0x00000014, 2500302087u);
                    ctx.R5 = ctx.R5 << 0x00000005;
                    Memory.Write32(ctx.R13 + 0x0000001C, ctx.R5);
                    // Column loop over i. Each pass handles the record for cell i, j and then
                    // steps i from the value saved at SP+0x24.
                    while (true)
                    {
                        Scheduler.Cycles += 10 + LibRecomp.CPUTiming.ROMFetch(11, 2, 11, 2, 9);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                        // R0 points at colBounds[i] within the R3 array, R3 takes that bound, and
                        // R9 = colBounds[i]+2 becomes the lowest first coordinate this cell uses.
                        ctx.R1 = ctx.R10;
                        ctx.R0 = ctx.R1 << 0x00000002;
                        ctx.R2 = Word(ctx.R13 + 0x0000000C, 1745053699u);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R3 = Word(ctx.R0, 1184974497u);
                        ctx.R4 = ctx.R3 + 0x00000002;
                        ctx.R9 = ctx.R4;
                        // The stack-passed row array gives rowBounds[j]; rowBounds[j]+2 is saved
                        // at SP+0x18 as the lowest second coordinate, since no register survives
                        // the calls to hold it.
                        ctx.R5 = Word(ctx.R13 + 0x00000014, 2585172502u);
                        ctx.R1 = ctx.R5 << 0x00000002;
                        ctx.R2 = Word(ctx.R13 + 0x00000058, 1745512458u);
                        ctx.R1 = ctx.R1 + ctx.R2;
                        ctx.R2 = Word(ctx.R1, 2483459078u);
                        ctx.R4 = ctx.R2 + 0x00000002;
                        Memory.Write32(ctx.R13 + 0x00000018, ctx.R4);
                        // R4 = colBounds[i+1] - colBounds[i] - 4 and R8 = rowBounds[j+1] -
                        // rowBounds[j] - 3 are the spans left for placement. For example, bounds 0
                        // and 16 across and 0 and 12 down give R4 = 12 and R8 = 9.
                        ctx.R0 = Word(ctx.R0 + 0x00000004, 520363780u);
                        ctx.R0 = ctx.R0 - ctx.R3;
                        ctx.R4 = ctx.R0 - 0x00000004;
                        ctx.R0 = Word(ctx.R1 + 0x00000004, 939735043u);
                        ctx.R0 = ctx.R0 - ctx.R2;
                        ctx.R0 = ctx.R0 - 0x00000003;
                        ctx.R8 = ctx.R0;
                        // The record address is R7 = base + i*480 + j*32. i*16 - i is i*15, and
                        // shifting left by 5 multiplies by 32, so each column holds 15 records.
                        // For i = 2 and j = 3 this gives base + 960 + 96 = base + 1056.
                        ctx.R5 = ctx.R10;
                        ctx.R1 = ctx.R5 << 0x00000004;
                        ctx.R0 = ctx.R1 - ctx.R5;
                        ctx.R0 = ctx.R0 << 0x00000005;
                        ctx.R2 = Word(ctx.R13, 2600966919u);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R3 = Word(ctx.R13 + 0x0000001C, 2050521656u);
                        ctx.R7 = ctx.R3 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R7 + 0x00000008, 889271553u);
                        // i*16 is kept at SP+0x2C so the record address can be rebuilt after R7 is
                        // reused by the fill loop. i+1 goes to SP+0x24 and serves as the column
                        // step.
                        Memory.Write32(ctx.R13 + 0x0000002C, ctx.R1);
                        ctx.R5 = ctx.R5 + 0x00000001;
                        Memory.Write32(ctx.R13 + 0x00000024, ctx.R5);
                        // A nonzero byte at record offset 8 leaves the cell untouched. Otherwise
                        // the byte at offset 0x0A chooses the rectangle path when nonzero and the
                        // single-tile path when zero.
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R7 + 0x0000000A, 3506491648u);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Width is drawn by DungeonRandRange with R0 = 5 and R1 = R4, the
                                // span across. The add-zero block is a register move that also
                                // sets flags, a pattern used throughout.
                                ctx.R0 = 0x00000005;
                                {
                                    uint value = ctx.R4;
                                    uint sum = value + 0;
                                    ctx.N = (int)sum < 0;
                                    ctx.Z = sum == 0;
                                    ctx.C = sum < value;
                                    ctx.V = (int)((value ^ sum) & (0 ^ sum)) < 0;
                                    ctx.R1 = sum;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // R14 is set to the address just past the call, with bit 0 set as
                                // ARM Thumb return addresses carry it.
                                ctx.R14 = 0x0804D363;
                                Funcs.DungeonRandRange(ctx);
                                // If the callee leaves the runtime unwinding, TryResumeAt receives
                                // this call's return address with bit 0 clear and decides whether
                                // this method carries on. A false result returns at once, skipping
                                // the register restore and leaving the pushed words on the
                                // emulated stack.
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D362)) return;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                {
                                    // The width is kept in R6. The height is then drawn the same
                                    // way with R0 = 4 and R1 = R8, and comes back in R5.
                                    uint value = ctx.R0;
                                    uint sum = value + 0;
                                    ctx.C = sum < value;
                                    ctx.V = (int)((value ^ sum) & (0 ^ sum)) < 0;
                                    ctx.R6 = sum;
                                }
                                ctx.R0 = 0x00000004;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0;
                                ctx.R1 = ctx.R8;
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804D36D;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D36C)) return;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R5 = ctx.R0;
                                // Each dimension is made odd with OR 1, but only when the odd
                                // value stays below its span (signed). For example, width 8 with
                                // span 12 becomes 9, while width 12 with span 12 stays 12 because
                                // 13 is not below 12.
                                ctx.R1 = 0x00000001;
                                ctx.R0 = ctx.R6;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                {
                                    uint left = ctx.R0;
                                    uint right = ctx.R4;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                }
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R0;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                {
                                    uint left = ctx.R0;
                                    uint right = ctx.R8;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                }
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R5 = ctx.R0;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                // R0 = height*3/2, rounded toward zero: the sign bit is added
                                // before the arithmetic right shift. A width above this value is
                                // cut down to it. For example, width 11 with height 5 gives 15/2 =
                                // 7, so the width becomes 7.
                                ctx.R0 = ctx.R5 << 1;
                                ctx.R0 = ctx.R0 + ctx.R5;
                                ctx.R1 = ctx.R0 >> 0x0000001F;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                                {
                                    uint left = ctx.R6;
                                    uint right = ctx.R0;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                }
                                if (ctx.Z || ctx.N != ctx.V)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R0;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                // The same cap is applied the other way, limiting height to
                                // width*3/2. Continuing the example, 7*3/2 = 10, so height 5 is
                                // kept.
                                ctx.R0 = ctx.R6 << 1;
                                ctx.R0 = ctx.R0 + ctx.R6;
                                ctx.R1 = ctx.R0 >> 0x0000001F;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                                {
                                    uint left = ctx.R5;
                                    uint right = ctx.R0;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                }
                                if (ctx.Z || ctx.N != ctx.V)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R5 = ctx.R0;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    // DungeonRandInt is called with R0 = span across minus width,
                                    // and its result plus R9 becomes the first-coordinate start in
                                    // R4.
                                    uint left = ctx.R4;
                                    uint right = ctx.R6;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    ctx.R0 = result;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804D3AB;
                                Funcs.DungeonRandInt(ctx);
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D3AA)) return;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R4 = ctx.R0;
                                ctx.R4 = ctx.R4 + ctx.R9;
                                // The second DungeonRandInt call gets R0 = span down minus height.
                                // R8's span value is not needed after this, so R8 is free to take
                                // the second-coordinate start.
                                ctx.R1 = ctx.R8;
                                {
                                    uint left = ctx.R1;
                                    uint right = ctx.R5;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    ctx.R0 = result;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804D3B7;
                                Funcs.DungeonRandInt(ctx);
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D3B6)) return;
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 3, 4, 3, 1);
                                // The second-coordinate start is result + rowBounds[j] + 2, placed
                                // in R8. The ends are exclusive: R3 = start across + width and R6
                                // = start down + height.
                                ctx.R2 = Word(ctx.R13 + 0x00000018, 1182811776u);
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R8 = ctx.R0;
                                ctx.R3 = ctx.R4 + ctx.R6;
                                ctx.R6 = ctx.R0 + ctx.R5;
                                // The bounds are stored as halfwords, so only the low 16 bits of
                                // each are kept: +0 start across, +2 start down, +4 end across, +6
                                // end down.
                                Memory.Write16(ctx.R7, (ushort)ctx.R4);
                                Memory.Write16(ctx.R7 + 0x00000004, (ushort)ctx.R3);
                                ctx.R5 = ctx.R8;
                                Memory.Write16(ctx.R7 + 0x00000002, (ushort)ctx.R5);
                                Memory.Write16(ctx.R7 + 0x00000006, (ushort)ctx.R6);
                                // Counter+1 is parked at SP+0x20 and committed only at the end of
                                // this branch, so every tile stamped below carries the current
                                // counter value.
                                ctx.R0 = Word(ctx.R13 + 0x00000010, 2416480264u);
                                ctx.R0 = ctx.R0 + 0x00000001;
                                Memory.Write32(ctx.R13 + 0x00000020, ctx.R0);
                                {
                                    // The fill runs only if start across < end across (signed);
                                    // otherwise the branch goes straight to the roll for the
                                    // marks.
                                    uint left = ctx.R4;
                                    uint right = ctx.R3;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                }
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // Fill loop over the first coordinate from R4 to R3-1. R7
                                    // takes the next value of that coordinate, which overwrites
                                    // the record pointer and forces the rebuild further down.
                                    while (true)
                                    {
                                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                                        // Inner fill loop over the second coordinate from R8 to
                                        // R6-1, entered only when that range is not empty.
                                        ctx.R5 = ctx.R8;
                                        ctx.R7 = ctx.R4 + 0x00000001;
                                        {
                                            uint left = ctx.R5;
                                            uint right = ctx.R6;
                                            uint result = left - right;
                                            ctx.N = (int)result < 0;
                                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                        }
                                        if (ctx.N == ctx.V)
                                        {
                                            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                            // R9 now holds the mask 0xFFFC; the column start it
                                            // held earlier is not read again on this path.
                                            ctx.R1 = 0x0000FFFC;
                                            ctx.R9 = ctx.R1;
                                            while (true)
                                            {
                                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                                                // The coordinates go in R0 and R1 for GetTileMut.
                                                // The end across in R3 is saved at SP+0x34 and read
                                                // back afterwards, since under the usual ARM call
                                                // convention R0–R3 need not survive a call.
                                                ctx.R0 = ctx.R4;
                                                {
                                                    uint value = ctx.R5;
                                                    uint sum = value + 0;
                                                    ctx.N = (int)sum < 0;
                                                    ctx.Z = sum == 0;
                                                    ctx.C = sum < value;
                                                    ctx.V = (int)((value ^ sum) & (0 ^ sum)) < 0;
                                                    ctx.R1 = sum;
                                                }
                                                Memory.Write32(ctx.R13 + 0x00000034, ctx.R3);
                                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x0804D3EB;
                                                Funcs.GetTileMut(ctx);
                                                if (LibRecomp.Recomp.IsUnwinding) {
                                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D3EA)) return;
                                                }
                                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                                                // The tile's first halfword has its two low bits
                                                // cleared and bit 0 set, so those bits become 01 and
                                                // the upper 14 bits keep their value.
                                                ctx.R1 = Halfword(ctx.R0, 1074872337u);
                                                ctx.R2 = ctx.R9;
                                                ctx.R1 = ctx.R1 & ctx.R2;
                                                ctx.R2 = 0x00000001;
                                                ctx.R1 = ctx.R1 | ctx.R2;
                                                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                                // A second GetTileMut call with the same coordinates
                                                // supplies the pointer for the byte write at tile
                                                // offset 9, which takes the low byte of the
                                                // rectangle counter from SP+0x10.
                                                ctx.R0 = ctx.R4;
                                                {
                                                    uint value = ctx.R5;
                                                    uint sum = value + 0;
                                                    ctx.N = (int)sum < 0;
                                                    ctx.Z = sum == 0;
                                                    ctx.C = sum < value;
                                                    ctx.V = (int)((value ^ sum) & (0 ^ sum)) < 0;
                                                    ctx.R1 = sum;
                                                }
                                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x0804D3FF;
                                                Funcs.GetTileMut(ctx);
                                                if (LibRecomp.Recomp.IsUnwinding) {
                                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D3FE)) return;
                                                }
                                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                                ctx.R1 = ctx.R13;
                                                ctx.R1 = Memory.Read8(ctx.R1 + 0x00000010, 889271553u);
                                                Memory.Write8(ctx.R0 + 0x00000009, (byte)ctx.R1);
                                                // The second coordinate advances, R3 is reloaded
                                                // from its slot, and the inner loop ends once the
                                                // coordinate reaches the end down in R6.
                                                ctx.R5 = ctx.R5 + 0x00000001;
                                                ctx.R3 = Word(ctx.R13 + 0x00000034, 3689536489u);
                                                {
                                                    uint left = ctx.R5;
                                                    uint right = ctx.R6;
                                                    uint result = left - right;
                                                    ctx.N = (int)result < 0;
                                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                                }
                                                if (ctx.N == ctx.V)
                                                {
                                                    break;
                                                }
                                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                        }
                                        // The first coordinate advances to the value saved in R7,
                                        // and the fill ends once it reaches the end across in R3.
                                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R4 = ctx.R7;
                                        {
                                            uint left = ctx.R4;
                                            uint right = ctx.R3;
                                            uint result = left - right;
                                            ctx.N = (int)result < 0;
                                            ctx.C = left >= right;
                                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                        }
                                        if (ctx.N == ctx.V)
                                        {
                                            break;
                                        }
                                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // R5 = 1 tentatively enables the mark at offset 0x1C.
                                // DungeonRandInt(100) then sets R1, copied into R4, to 1 when the
                                // result is at most 79 and to 0 when it is greater.
                                ctx.R5 = 0x00000001;
                                ctx.R0 = 0x00000064;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804D41B;
                                Funcs.DungeonRandInt(ctx);
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D41A)) return;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = 0x00000000;
                                {
                                    uint left = ctx.R0;
                                    uint right = 0x0000004F;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R1 = 0x00000001;
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                ctx.R4 = ctx.R1;
                                // A zero word at the fixed address 0x0202F1C8 clears R4, whatever
                                // the roll gave.
                                ctx.R0 = 0x0202F1C8;
                                ctx.R0 = Word(ctx.R0, 3506491648u);
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R4 = 0x00000000;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                // Bit 2 (value 4) of the flag word at SP+0x5C must be set for R5
                                // to stay 1. When that bit is clear the block below is skipped and
                                // offset 0x1C is never written.
                                ctx.R0 = 0x00000004;
                                ctx.R2 = Word(ctx.R13 + 0x0000005C, 671098880u);
                                ctx.R0 = ctx.R0 & ctx.R2;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R5 = 0x00000000;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R5 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // skipFirstMark lets the second roll bypass the write at
                                    // offset 0x1C while R4 stays set.
                                    var skipFirstMark = false;
                                    {
                                        uint left = ctx.R4;
                                        uint right = 0;
                                        uint result = left - right;
                                        ctx.Z = result == 0;
                                        ctx.C = left >= right;
                                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    }
                                    // With R4 already zero, the 0x1C byte is written directly.
                                    // With R4 set, DungeonRandInt(100) decides: a result of at
                                    // most 49 keeps R4 and skips 0x1C, and a larger one clears R4
                                    // and writes 0x1C, so this path sets at most one of the two
                                    // bytes.
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = 0x00000064;
                                        ctx.N = (int)ctx.R0 < 0;
                                        ctx.Z = ctx.R0 == 0;
                                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x0804D449;
                                        Funcs.DungeonRandInt(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding) {
                                            if (!LibRecomp.Recomp.TryResumeAt(0x0804D448)) return;
                                        }
                                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            uint left = ctx.R0;
                                            uint right = 0x00000031;
                                            uint result = left - right;
                                            ctx.N = (int)result < 0;
                                            ctx.Z = result == 0;
                                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                        }
                                        if (ctx.Z || ctx.N != ctx.V)
                                        {
                                            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            skipFirstMark = true;
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R4 = 0x00000000;
                                        }
                                    }
                                    if (!skipFirstMark)
                                    {
                                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.Z = ctx.R5 == 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                                            // The record address is rebuilt as (i*16 - i)*32 +
                                            // base + j*32 from SP+0x2C, R10, SP+0 and SP+0x1C,
                                            // because R7 may hold a fill coordinate by now. Byte
                                            // 0x1C is then set to 1.
                                            ctx.R3 = Word(ctx.R13 + 0x0000002C, 458759000u);
                                            ctx.R5 = ctx.R10;
                                            ctx.R0 = ctx.R3 - ctx.R5;
                                            ctx.R0 = ctx.R0 << 0x00000005;
                                            ctx.R1 = Word(ctx.R13, 2584189447u);
                                            ctx.R0 = ctx.R0 + ctx.R1;
                                            ctx.R2 = Word(ctx.R13 + 0x0000001C, 553722113u);
                                            ctx.R0 = ctx.R2 + ctx.R0;
                                            ctx.R1 = 0x00000001;
                                            Memory.Write8(ctx.R0 + 0x0000001C, (byte)ctx.R1);
                                        }
                                    }
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // When R4 is still nonzero, the byte at record offset 0x1D is set
                                // to 1, using the same rebuilt address.
                                ctx.Z = ctx.R4 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                                    ctx.R3 = Word(ctx.R13 + 0x0000002C, 454564632u);
                                    ctx.R4 = ctx.R10;
                                    ctx.R0 = ctx.R3 - ctx.R4;
                                    ctx.R0 = ctx.R0 << 0x00000005;
                                    ctx.R5 = Word(ctx.R13, 2567411975u);
                                    ctx.R0 = ctx.R0 + ctx.R5;
                                    ctx.R1 = Word(ctx.R13 + 0x0000001C, 553722113u);
                                    ctx.R0 = ctx.R1 + ctx.R0;
                                    ctx.R1 = 0x00000001;
                                    Memory.Write8(ctx.R0 + 0x0000001D, (byte)ctx.R1);
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                                // Commits the counter increment, so the next rectangle stamps its
                                // tiles with the next value; the single-tile path never changes
                                // the counter.
                                ctx.R2 = Word(ctx.R13 + 0x00000020, 3762413633u);
                                Memory.Write32(ctx.R13 + 0x00000010, ctx.R2);
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Single-tile path. Its margins default to 2 on the low side and 4
                                // on the high side in each direction: R1 and R3 across, R6 and R2
                                // down. A cell in the first column or row lowers the low margin to
                                // 1, and one in the last column or row lowers the high margin to
                                // 2.
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                ctx.R1 = 0x00000002;
                                ctx.R3 = 0x00000004;
                                ctx.R6 = 0x00000002;
                                ctx.R2 = 0x00000004;
                                ctx.R5 = ctx.R10;
                                ctx.Z = ctx.R5 == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R1 = 0x00000001;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // The first-row test reads j from SP+0x14, because j has no
                                // register while the column loop runs.
                                ctx.R0 = Word(ctx.R13 + 0x00000014, 3506491648u);
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = 0x00000001;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // The last-column test checks i == column count - 1 using only the
                                // Z flag; the last-row test after it does the same with j and the
                                // row count.
                                ctx.R0 = Word(ctx.R13 + 0x00000004, 1166165378u);
                                ctx.R0 = ctx.R0 - 0x00000001;
                                ctx.Z = ctx.R10 - ctx.R0 == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x00000002;
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                                ctx.R0 = Word(ctx.R13 + 0x00000008, 2634390789u);
                                ctx.R0 = ctx.R0 - 0x00000001;
                                ctx.R5 = Word(ctx.R13 + 0x00000014, 3506491648u);
                                ctx.Z = ctx.R5 - ctx.R0 == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R2 = 0x00000002;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 0);
                                // The range across passed to DungeonRandRange runs from R9 + low
                                // margin to R9 + R4 - high margin. For the first, non-last column
                                // with bounds 0 and 16, R9 = 2 and R4 = 12, which gives 3 and 10.
                                ctx.R5 = ctx.R9;
                                ctx.R0 = ctx.R5 + ctx.R1;
                                ctx.R1 = ctx.R5 + ctx.R4;
                                {
                                    uint left = ctx.R1;
                                    uint right = ctx.R3;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    ctx.R1 = result;
                                }
                                // The high margin down is held at SP+0x30 across the call, because
                                // R2 need not survive it.
                                Memory.Write32(ctx.R13 + 0x00000030, ctx.R2);
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804D4C9;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D4C8)) return;
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                // The range down is built the same way: from rowBounds[j]+2 plus
                                // the low margin in R6, to that base plus R8 minus the saved high
                                // margin.
                                ctx.R5 = ctx.R0;
                                ctx.R1 = Word(ctx.R13 + 0x00000018, 1145128001u);
                                ctx.R0 = ctx.R1 + ctx.R6;
                                ctx.R1 = ctx.R1 + ctx.R8;
                                ctx.R2 = Word(ctx.R13 + 0x00000030, 4030132278u);
                                {
                                    uint left = ctx.R1;
                                    uint right = ctx.R2;
                                    uint result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    ctx.R1 = result;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804D4D9;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D4D8)) return;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(4, 3, 3, 1, 0);
                                ctx.R4 = ctx.R0;
                                // The record gets a 1x1 box, with the point at +0 and +2 and the
                                // point plus one at +4 and +6, the same layout the rectangle path
                                // writes.
                                Memory.Write16(ctx.R7, (ushort)ctx.R5);
                                ctx.R0 = ctx.R5 + 0x00000001;
                                Memory.Write16(ctx.R7 + 0x00000004, (ushort)ctx.R0);
                                Memory.Write16(ctx.R7 + 0x00000002, (ushort)ctx.R4);
                                ctx.R0 = ctx.R4 + 0x00000001;
                                Memory.Write16(ctx.R7 + 0x00000006, (ushort)ctx.R0);
                                ctx.R0 = ctx.R5;
                                {
                                    uint value = ctx.R4;
                                    uint sum = value + 0;
                                    ctx.N = (int)sum < 0;
                                    ctx.Z = sum == 0;
                                    ctx.C = sum < value;
                                    ctx.V = (int)((value ^ sum) & (0 ^ sum)) < 0;
                                    ctx.R1 = sum;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804D4EF;
                                Funcs.GetTileMut(ctx);
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D4EE)) return;
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 2, 2, 1, 1);
                                // The tile's first halfword gets the same mask-and-set as in the
                                // fill.
                                ctx.R1 = Halfword(ctx.R0, 471473178u);
                                ctx.R3 = 0x0000FFFC;
                                ctx.R2 = ctx.R3;
                                ctx.R1 = ctx.R1 & ctx.R2;
                                ctx.R2 = 0x00000001;
                                ctx.R1 = ctx.R1 | ctx.R2;
                                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                ctx.R0 = ctx.R5;
                                {
                                    uint value = ctx.R4;
                                    uint sum = value + 0;
                                    ctx.N = (int)sum < 0;
                                    ctx.Z = sum == 0;
                                    ctx.C = sum < value;
                                    ctx.V = (int)((value ^ sum) & (0 ^ sum)) < 0;
                                    ctx.R1 = sum;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804D505;
                                Funcs.GetTileMut(ctx);
                                if (LibRecomp.Recomp.IsUnwinding) {
                                    if (!LibRecomp.Recomp.TryResumeAt(0x0804D504)) return;
                                }
                                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // A second lookup stores 0xFE at tile offset 9 in place of a
                                // counter value.
                                ctx.R1 = 0x000000FE;
                                Memory.Write8(ctx.R0 + 0x00000009, (byte)ctx.R1);
                            }
                        }
                        else
                        {
                            // Cells whose byte at offset 8 is nonzero only pay branch cycles and
                            // fall through to the column step.
                            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // Column step: R10 takes i+1 from SP+0x24, and the loop ends when it
                        // reaches the column count at SP+4 (signed compare).
                        ctx.R4 = Word(ctx.R13 + 0x00000024, 2634128641u);
                        ctx.R10 = ctx.R4;
                        ctx.R5 = Word(ctx.R13 + 0x00000004, 3657488896u);
                        {
                            uint left = ctx.R10;
                            uint right = ctx.R5;
                            uint result = left - right;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    // Rows with a non-positive column count only pay branch cycles here.
                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                // Row step: SP+0x14 takes j+1 from SP+0x28, and the loop ends when it reaches the
                // row count at SP+8.
                ctx.R0 = Word(ctx.R13 + 0x00000028, 2567084290u);
                Memory.Write32(ctx.R13 + 0x00000014, ctx.R0);
                ctx.R1 = Word(ctx.R13 + 0x00000008, 3657488896u);
                {
                    uint left = ctx.R0;
                    uint right = ctx.R1;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        else
        {
            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
        // Releases the 56 local bytes, then pops three words into R3–R5 and moves them back into
        // R8–R10, undoing the copy made at entry.
        ctx.R13 = ctx.R13 + 56U;
        {
        var paramBase_107 = ctx.R13;
        ctx.R3 = Memory.Read32(paramBase_107 + 0x00000000, 1184974497u);
        ctx.R4 = Memory.Read32(paramBase_107 + 0x00000004, 1184974497u);
        ctx.R5 = Memory.Read32(paramBase_107 + 0x00000008, 1184974497u);
        Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(paramBase_107, 3);
        ctx.R13 = paramBase_107 + 12U;
        }
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        ctx.R10 = ctx.R5;
        {
        var paramBase_111 = ctx.R13;
        // Pops R4–R7 and then the saved return address into R0. SP ends up 88 bytes above its
        // lowest point, which is the value it had on entry.
        ctx.R4 = Memory.Read32(paramBase_111 + 0x00000000, 1191200512u);
        ctx.R5 = Memory.Read32(paramBase_111 + 0x00000004, 1191200512u);
        ctx.R6 = Memory.Read32(paramBase_111 + 0x00000008, 1191200512u);
        ctx.R7 = Memory.Read32(paramBase_111 + 0x0000000C, 1191200512u);
        Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(paramBase_111, 4);
        ctx.R13 = paramBase_111 + 16U;
        }
        {
        var paramBase_116 = ctx.R13;
        ctx.R0 = Memory.Read32(paramBase_116 + 0x00000000, 4294770684u);
        ctx.R13 = paramBase_116 + 4U;
        }
        // If the popped address, with bit 0 cleared, equals the entry LR, control simply returns
        // to the caller. Because the subtraction is unsigned, only a target inside the 0x262 bytes
        // starting at 0x0804D2D2 raises JumpError; any other target goes through IndirectJump.
        Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
        if ((ctx.R0 & ~1U) != oldReturnAddress) {
            if ((ctx.R0 & ~1U) - 0x0804D2D2 < 0x00000262) throw LibRecomp.Recomp.JumpError(nameof(CreateRoomsAndAnchors), 0x0804D52E, ctx.R0);
            LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
        }
        }
    }
}
