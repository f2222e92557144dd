/*
 * Scans a 56 by 32 grid of tiles: an outer index in R5 runs from 0 to 55 and an inner index in R4
 * from 0 to 31, and each pair is passed as R0 and R1 to GetTile or GetTileMut, which return a tile
 * pointer in R0. A tile is handled only when the low two bits of its halfword equal 1. If its byte
 * at offset 9 is 0xfe, that byte is changed to 0xff. If the byte is already 0xff, each in-range
 * neighbour whose own byte is not 0xff gets bit value 8 set in its halfword, and a low-bits value
 * of 2 becomes 1. After the scan it calls sub_804EB30, restores the saved registers and returns
 * through the popped link value, charging cycle costs to Scheduler along the way.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void FinalizeJunctions(RecompContext ctx) {
            // The link value's low bit is the Thumb flag, so it is masked off here to get the
            // plain address that the final jump target is compared against.
            uint return_address = ctx.R14 & ~1u;
            // Each block adds its fetch cost to Scheduler.Cycles before it runs. Pending events
            // are serviced once the count reaches NextEvent, here on entry and again at the head
            // of each pass of both loops.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 to R7 and the link value as five words below the stack pointer, lowest
            // address first. The cycles returned by SequentialSaving are subtracted because the
            // five stores run back to back.
            var temp_0 = ctx.R13;
            Memory.Write32(temp_0 - 20u, ctx.R4);
            Memory.Write32(temp_0 - 16u, ctx.R5);
            Memory.Write32(temp_0 - 12u, ctx.R6);
            Memory.Write32(temp_0 - 8u, ctx.R7);
            Memory.Write32(temp_0 - 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_0 - 20u, 5);
            ctx.R13 = temp_0 - 20u;
            // R8 to R10 are copied into R5 to R7 and pushed as three more words. The epilogue pops
            // them back through R3 to R5 and moves them into R8 to R10 in the same order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var temp_1 = ctx.R13;
            Memory.Write32(temp_1 - 12u, ctx.R5);
            Memory.Write32(temp_1 - 8u, ctx.R6);
            Memory.Write32(temp_1 - 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1 - 12u, 3);
            ctx.R13 = temp_1 - 12u;
            // Loop constants: R5 is the outer index, starting at 0. R8 holds the two-bit mask 3,
            // R7 the bit value 8 that neighbours receive, and R9 the mask 0xfffc that clears the
            // low two bits. None of these four is written again inside the loops except R5 at the
            // outer step.
            ctx.R5 = 0u;
            ctx.R0 = 3u;
            ctx.R8 = ctx.R0;
            ctx.R7 = 8u;
            ctx.R3 = 0xfffcu;
            ctx.R9 = ctx.R3;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Each outer pass restarts the inner index R4 at 0 and keeps the next outer index
                // in R10, because R6 is reused as scratch inside the inner loop.
                ctx.R4 = 0u;
                ctx.R6 = ctx.R5 + 1;
                ctx.R10 = ctx.R6;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Arguments for GetTile: R0 is the outer index and R1 the inner index. The add
                    // of zero copies R4 into R1 and sets N and Z from it; C and V always come out
                    // false because the result equals R4 and the other operand is 0.
                    ctx.R0 = ctx.R5;
                    // Add
                    {
                        uint result = ctx.R4 + 0;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < ctx.R4;
                        ctx.V = (int)((ctx.R4 ^ result) & (0 ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the return address with the Thumb bit set. If the callee leaves the
                    // recompiler unwinding, execution goes on only when TryResumeAt accepts that
                    // same address with the bit cleared; otherwise this function returns at once
                    // so the unwind passes outward. Every later call here follows this pattern.
                    ctx.R14 = 0x804ea01u;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ea00u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // R0 now holds the pointer GetTile returned. Its halfword is read into R1, and
                    // its low two bits, taken with the mask in R8, decide whether this tile is
                    // processed.
                    ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008u);
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // R6 is the next inner index, which the loop step copies into R4 at the bottom
                    // of the inner loop.
                    ctx.R6 = ctx.R4 + 1;
                    // Cmp flags
                    {
                        uint temp1 = ctx.R0;
                        uint temp2 = 1;
                        // Only Z is computed, because only the equality test follows.
                        uint result = temp1 - temp2;
                        ctx.Z = result == 0;
                    }
                    // Only a low-bits value of exactly 1 enters the processing branch; 0, 2 and 3
                    // go straight to the loop step. For example, halfword 0x0009 gives 9 & 3 = 1
                    // and is processed, while 0x000a gives 2 and is skipped.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The tile is fetched again because R0 was overwritten by the mask result.
                        // The byte at offset 9 of the returned pointer then picks between the two
                        // branches below.
                        ctx.R0 = ctx.R5;
                        // Add
                        {
                            uint result = ctx.R4 + 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < ctx.R4;
                            ctx.V = (int)((ctx.R4 ^ result) & (0 ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804ea17u;
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ea16u)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R0 + 9, 0xd16bd16bu);
                        // Cmp flags
                        {
                            uint temp1 = ctx.R0;
                            uint temp2 = 0xff;
                            uint result = temp1 - temp2;
                            ctx.Z = result == 0;
                        }
                        // Byte not 0xff: the tile is read once more, and only if its byte is 0xfe
                        // is it rewritten. Any other value leaves the tile unchanged.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            // Add
                            {
                                uint result = ctx.R4 + 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = result < ctx.R4;
                                ctx.V = (int)((ctx.R4 ^ result) & (0 ^ result)) < 0;
                                ctx.R1 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x804eafdu;
                            Funcs.GetTile(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804eafcu)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R0 + 9, 0xd105d105u);
                            // Cmp flags
                            {
                                uint temp1 = ctx.R0;
                                uint temp2 = 0xfe;
                                uint result = temp1 - temp2;
                                ctx.Z = result == 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                // Add
                                {
                                    uint result = ctx.R4 + 0;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = result < ctx.R4;
                                    ctx.V = (int)((ctx.R4 ^ result) & (0 ^ result)) < 0;
                                    ctx.R1 = result;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x804eb0bu;
                                // GetTileMut is called with the same two indices to get a writable
                                // pointer, and 0xff is stored at offset 9. A tile that held 0xfe
                                // therefore ends the pass holding 0xff.
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804eb0au)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R1 = 0xffu;
                                Memory.Write8(ctx.R0 + 9, (byte)ctx.R1);
                            }
                        } else {
                            // Byte equal to 0xff: up to four neighbours are updated, in this
                            // order: outer minus one, inner minus one, inner plus one, outer plus
                            // one. Each is guarded so its indices stay within 0 to 55 and 0 to 31.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Cmp flags
                            {
                                uint temp1 = ctx.R5;
                                uint temp2 = 0;
                                uint result = temp1 - temp2;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ result)) < 0;
                            }
                            // This is a signed test, so the block is skipped when R5 is 0 or less;
                            // the outer-minus-one neighbour is visited only from R5 = 1 upwards.
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Neighbour at outer index R5 - 1 and the same inner index. The
                                // pointer from GetTileMut is kept in R2 for the reads and writes
                                // that follow.
                                ctx.R0 = ctx.R5 - 1;
                                // Add
                                {
                                    uint result = ctx.R4 + 0;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = result < ctx.R4;
                                    ctx.V = (int)((ctx.R4 ^ result) & (0 ^ result)) < 0;
                                    ctx.R1 = result;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x804ea29u;
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ea28u)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R2 = ctx.R0;
                                ctx.R0 = Memory.Read8(ctx.R2 + 9, 0xd00ed00eu);
                                // Cmp flags
                                {
                                    uint temp1 = ctx.R0;
                                    uint temp2 = 0xff;
                                    uint result = temp1 - temp2;
                                    ctx.Z = result == 0;
                                }
                                // A neighbour whose byte at offset 9 is 0xff is left untouched.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                                    // Sets bit value 8 from R7 in the neighbour's halfword and
                                    // stores it, then tests its low two bits against 2. For
                                    // example, 0x0002 becomes 0x000a, whose low bits are 2, so the
                                    // branch below stores (0x000a & 0xfffc) | 1 = 0x0009. Copying
                                    // R8 into R6 here overwrites the next inner index.
                                    ctx.R0 = Loads.Halfword(ctx.R2, 0x43394339u);
                                    ctx.R1 = ctx.R0;
                                    ctx.R1 = ctx.R1 | ctx.R7;
                                    ctx.R3 = 0u;
                                    Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                    ctx.R0 = ctx.R1;
                                    ctx.R6 = ctx.R8;
                                    ctx.R0 = ctx.R0 & ctx.R6;
                                    // Cmp flags
                                    {
                                        uint temp1 = ctx.R0;
                                        uint temp2 = 2;
                                        uint result = temp1 - temp2;
                                        ctx.Z = result == 0;
                                    }
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                                        ctx.R0 = ctx.R9;
                                        // Clears the low two bits with R9 and sets them to 1,
                                        // storing the halfword a second time over the value
                                        // written above.
                                        ctx.R1 = ctx.R1 & ctx.R0;
                                        ctx.R0 = 1u;
                                        ctx.R1 = ctx.R1 | ctx.R0;
                                        Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                    }
                                }
                            }
                            // Inner-minus-one neighbour, visited only when R4 is above 0. R1 gets
                            // R4 - 1 and the add of zero copies R5 into R0; the steps then match
                            // the previous neighbour.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Cmp flags
                            {
                                uint temp1 = ctx.R4;
                                uint temp2 = 0;
                                uint result = temp1 - temp2;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ result)) < 0;
                            }
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R1 = ctx.R4 - 1;
                                // Add
                                {
                                    uint result = ctx.R5 + 0;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = result < ctx.R5;
                                    ctx.V = (int)((ctx.R5 ^ result) & (0 ^ result)) < 0;
                                    ctx.R0 = result;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x804ea5bu;
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ea5au)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R2 = ctx.R0;
                                ctx.R0 = Memory.Read8(ctx.R2 + 9, 0xd00fd00fu);
                                // Cmp flags
                                {
                                    uint temp1 = ctx.R0;
                                    uint temp2 = 0xff;
                                    uint result = temp1 - temp2;
                                    ctx.Z = result == 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Same update as before: set bit value 8, store, and turn low
                                    // bits of 2 into 1. R6 is again used for the mask.
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                                    ctx.R0 = Loads.Halfword(ctx.R2, 0x43394339u);
                                    ctx.R1 = ctx.R0;
                                    ctx.R1 = ctx.R1 | ctx.R7;
                                    ctx.R3 = 0u;
                                    ctx.R1 = ctx.R1 | ctx.R7;
                                    Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                    ctx.R0 = ctx.R1;
                                    ctx.R6 = ctx.R8;
                                    ctx.R0 = ctx.R0 & ctx.R6;
                                    // Cmp flags
                                    {
                                        uint temp1 = ctx.R0;
                                        uint temp2 = 2;
                                        uint result = temp1 - temp2;
                                        ctx.Z = result == 0;
                                    }
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                                        ctx.R0 = ctx.R9;
                                        ctx.R1 = ctx.R1 & ctx.R0;
                                        ctx.R0 = 1u;
                                        ctx.R1 = ctx.R1 | ctx.R0;
                                        Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // R6 is recomputed as R4 + 1 because the two neighbour blocks above
                            // overwrite it. The remaining blocks use R3 and R4 for the mask, so R6
                            // still holds the next inner index when the loop step reads it.
                            ctx.R6 = ctx.R4 + 1;
                            // Cmp flags
                            {
                                uint temp1 = ctx.R4;
                                uint temp2 = 0x1e;
                                uint result = temp1 - temp2;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ result)) < 0;
                            }
                            // Inner-plus-one neighbour, skipped when R4 is greater than 30, so R4
                            // + 1 never exceeds 31, the last inner index. R0 is R5 and R1 is R6.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                // Add
                                {
                                    uint result = ctx.R6 + 0;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = result < ctx.R6;
                                    ctx.V = (int)((ctx.R6 ^ result) & (0 ^ result)) < 0;
                                    ctx.R1 = result;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x804ea91u;
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ea90u)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R2 = ctx.R0;
                                ctx.R0 = Memory.Read8(ctx.R2 + 9, 0xd010d010u);
                                // Cmp flags
                                {
                                    uint temp1 = ctx.R0;
                                    uint temp2 = 0xff;
                                    uint result = temp1 - temp2;
                                    ctx.Z = result == 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 2, 0, 1);
                                    // Same halfword update, with R3 holding the mask this time so
                                    // that R6 is preserved.
                                    ctx.R0 = Loads.Halfword(ctx.R2, 0x43394339u);
                                    ctx.R1 = ctx.R0;
                                    ctx.R1 = ctx.R1 | ctx.R7;
                                    ctx.R3 = 0u;
                                    ctx.R12 = ctx.R3;
                                    ctx.R1 = ctx.R1 | ctx.R7;
                                    Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                    ctx.R0 = ctx.R1;
                                    ctx.R3 = ctx.R8;
                                    ctx.R0 = ctx.R0 & ctx.R3;
                                    // Cmp flags
                                    {
                                        uint temp1 = ctx.R0;
                                        uint temp2 = 2;
                                        uint result = temp1 - temp2;
                                        ctx.Z = result == 0;
                                    }
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                                        ctx.R0 = ctx.R9;
                                        ctx.R1 = ctx.R1 & ctx.R0;
                                        ctx.R0 = 1u;
                                        ctx.R1 = ctx.R1 | ctx.R0;
                                        Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Cmp flags
                            {
                                uint temp1 = ctx.R5;
                                uint temp2 = 0x36;
                                uint result = temp1 - temp2;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ result)) < 0;
                            }
                            // Outer-plus-one neighbour, skipped when R5 is greater than 54, so the
                            // index passed stays at most 55. R10 already holds R5 + 1 and is
                            // passed as R0, with R4 as R1.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R10;
                                // Add
                                {
                                    uint result = ctx.R4 + 0;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = result < ctx.R4;
                                    ctx.V = (int)((ctx.R4 ^ result) & (0 ^ result)) < 0;
                                    ctx.R1 = result;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x804eac7u;
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804eac6u)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R2 = ctx.R0;
                                ctx.R0 = Memory.Read8(ctx.R2 + 9, 0xd01fd01fu);
                                // Cmp flags
                                {
                                    uint temp1 = ctx.R0;
                                    uint temp2 = 0xff;
                                    uint result = temp1 - temp2;
                                    ctx.Z = result == 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                                    ctx.R0 = Loads.Halfword(ctx.R2, 0x43394339u);
                                    ctx.R1 = ctx.R0;
                                    ctx.R1 = ctx.R1 | ctx.R7;
                                    ctx.R3 = 0u;
                                    ctx.R1 = ctx.R1 | ctx.R7;
                                    Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                    ctx.R0 = ctx.R1;
                                    // R4 is used here to hold the mask 3. The loop step reloads R4
                                    // from R6 before R4 is read again, so the inner index is not
                                    // lost.
                                    ctx.R4 = ctx.R8;
                                    ctx.R0 = ctx.R0 & ctx.R4;
                                    // Cmp flags
                                    {
                                        uint temp1 = ctx.R0;
                                        uint temp2 = 2;
                                        uint result = temp1 - temp2;
                                        ctx.Z = result == 0;
                                    }
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                                        ctx.R0 = ctx.R9;
                                        ctx.R1 = ctx.R1 & ctx.R0;
                                        ctx.R0 = 1u;
                                        ctx.R1 = ctx.R1 | ctx.R0;
                                        Memory.Write16(ctx.R2, (ushort)ctx.R1);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                    // Advances the inner index. The signed greater-than test ends the loop once R4
                    // passes 31, so each outer pass covers inner indices 0 to 31, which is 32
                    // tiles.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R6;
                    // Cmp flags
                    {
                        uint temp1 = ctx.R4;
                        uint temp2 = 0x1f;
                        uint result = temp1 - temp2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ result)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Advances the outer index from R10. The scan ends once it passes 55 (0x37), so
                // outer indices 0 to 55 are covered: 56 × 32 = 1792 tile positions, each checked
                // once.
                ctx.R5 = ctx.R10;
                // Cmp flags
                {
                    uint temp1 = ctx.R5;
                    uint temp2 = 0x37;
                    uint result = temp1 - temp2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = temp1 >= temp2;
                    ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ result)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804eb23u;
            // sub_804EB30 is called once after the whole scan; no argument registers are set for
            // it after the loops end.
            Funcs.sub_804EB30(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804eb22u)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            var temp_2 = ctx.R13;
            // Pops the three saved high registers through R3 to R5 and moves them back into R8 to
            // R10. R4 to R7 are then popped, reversing the two pushes made on entry.
            ctx.R3 = Memory.Read32(temp_2, 0x46a146a1u);
            ctx.R4 = Memory.Read32(temp_2 + 4u, 0x46a146a1u);
            ctx.R5 = Memory.Read32(temp_2 + 8u, 0x46a146a1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_2, 3);
            ctx.R13 = temp_2 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var temp_3 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_3, 0x47004700u);
            ctx.R5 = Memory.Read32(temp_3 + 4u, 0x47004700u);
            ctx.R6 = Memory.Read32(temp_3 + 8u, 0x47004700u);
            ctx.R7 = Memory.Read32(temp_3 + 12u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_3, 4);
            ctx.R13 = temp_3 + 16u;
            var temp_4 = ctx.R13;
            // The saved link value is popped into R0 and used as the jump target. If it equals the
            // entry return address, the function simply returns to its caller.
            ctx.R0 = Memory.Read32(temp_4, 0xb5f0b5f0u);
            ctx.R13 = temp_4 + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != return_address) {
                // The unsigned subtraction makes addresses below 0x804e9de wrap to large values,
                // so one comparison finds any target inside this function's own 0x152-byte range.
                // Such a target raises a jump error, and any other address goes to IndirectJump.
                if ((target & ~1u) - 0x804e9deu < 0x152u) {
                    throw Recomp.JumpError("FinalizeJunctions", 0x804eb2eu, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
