using System.Runtime.CompilerServices;
using System;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Links the cells of a grid of 32-byte cells. Each outer row is 480 bytes (15 cells), so
        /// cell (i, j) sits at grid + i*480 + j*32. On entry R0 is the grid base, R1 the outer
        /// count, R2 the inner count, and R3 a word array indexed by the outer index. Two more
        /// arguments come from the caller's stack: a word array indexed by the inner index, and a
        /// byte switch. The method runs in three phases. Phase one clears edge flags and copies
        /// them into pending-connection flags. Phase two builds a hallway for each pending flag.
        /// Phase three, only when the byte switch is nonzero, randomly merges pairs of neighbouring
        /// cells and carves the tiles between them.
        /// </summary>
        public static void CreateGridCellConnections(RecompContext ctx)
        {
            // Bit 0 of LR is the Thumb state bit. Clearing it gives the plain address that the
            // epilogue compares the popped return value against; an odd LR of 201 becomes 200.
            uint return_address = ctx.R14 & 4294967294u;
            // Every block charges its cycles before doing its work. Once the running total reaches
            // NextEvent, pending events are serviced; the same check sits at the head of every
            // loop below, so long grid walks still let events run.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 5, 5, 4, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // The first push saves R4-R7 and LR at sp-20..sp-4. With sp = S on entry, LR ends up
            // at S-4 and R4 at S-20.
            uint temp_r3_5 = ctx.R13;
            // 4294967276 is -20 as an unsigned value, so the sum wraps to sp - 20. With sp = 1000
            // on entry, the five words land at 980, 984, 988, 992 and 996.
            uint temp_r0 = temp_r3_5 + 4294967276u;
            AGBModern.Memory.Write32(temp_r0, ctx.R4);
            AGBModern.Memory.Write32(temp_r0 + 4, ctx.R5);
            AGBModern.Memory.Write32(temp_r0 + 8, ctx.R6);
            AGBModern.Memory.Write32(temp_r0 + 12, ctx.R7);
            AGBModern.Memory.Write32(temp_r0 + 16, ctx.R14);
            // The five stores are one multiple-store, so the sequential-access discount is taken
            // back once for the whole group.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0, 5);
            // sp moves down only after the whole group. The stores go through temp_r0, so they
            // land at the same addresses whatever the order.
            ctx.R13 = temp_r3_5 + 4294967276u;
            // A Thumb push list only takes R0-R7 and LR, so R8-R10 are first copied into R5-R7 and
            // pushed from there. The epilogue pops them into R3-R5 and copies them back to R8-R10,
            // so the two sides must keep the order R8, R9, R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint temp_r3_6 = ctx.R13;
            // 4294967284 is -12. The three copies sit directly below the saved R4. With sp = 980
            // here, they take 968, 972 and 976, and sp ends at the copy of R8.
            uint temp_r0_2 = temp_r3_6 + 4294967284u;
            AGBModern.Memory.Write32(temp_r0_2, ctx.R5);
            AGBModern.Memory.Write32(temp_r0_2 + 4, ctx.R6);
            AGBModern.Memory.Write32(temp_r0_2 + 8, ctx.R7);
            // These three stores are one multiple-store, so one discount covers the group.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_2, 3);
            ctx.R13 = temp_r3_6 + 4294967284u;
            // 88 bytes of locals. The frame is 20 + 12 + 88 = 120 bytes, which is why the caller's
            // stack arguments are read at sp+120 and sp+124.
            ctx.R13 += 4294967208u;
            // Local slot map used throughout: sp+12 grid base, +16 outer count, +20 inner count,
            // +24 outer word array. Also +28 byte switch, +32 outer index i, +36 pointer to the
            // outer array entry i, and +40/+44/+48/+52 the merge start coordinate of each
            // phase-three direction. Then +56 next i, +60 next j, +64 i*16, +68 j*32, +72 byte
            // offset of j, +76 pointer to the inner array entry j, +80 pointer to cell (i, j+1),
            // and +84 a value kept across calls. sp+0..sp+8 carry outgoing stack arguments.
            AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R0);
            AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
            AGBModern.Memory.Write32(ctx.R13 + 20, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R3);
            // The shift pair keeps only the low byte of the word passed at sp+124; 0x00000301
            // becomes 1. A zero here skips phase three entirely.
            ctx.R0 = Loads.Word(ctx.R13 + 124, 234884608u);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R0);
            // R0 = 0 does two jobs. It is stored as the starting outer index i, and it is the left
            // operand of the phase-one guard below.
            ctx.R0 = 0u;
            AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R0);
            // Phase one guard. The comparison is 0 - R1, and N == V after a subtraction a - b
            // means a >= b as signed values, so an outer count of zero or below skips the phase.
            // Every comparison in this method uses that pattern: N == V is signed >=, and N != V
            // is signed <.
            uint temp_r0_3 = ctx.R0;
            uint temp_r1_6 = ctx.R1;
            uint temp_r3_9 = temp_r0_3 - temp_r1_6;
            ctx.N = (temp_r3_9 & 2147483648u) != 0u;
            ctx.V = (((temp_r0_3 ^ temp_r1_6) & (temp_r0_3 ^ temp_r3_9)) & 2147483648u) != 0u;
            if (ctx.N == ctx.V)
            {
                // This is the timing of the taken branch when phase one is skipped. Nothing else
                // runs on this path.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Phase one, outer loop. For every cell it clears the edge flags that would point
                // off the grid, then copies bytes 19..22 into the pending flags 23..26 that phase
                // two consumes.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // R10 holds j for the whole inner loop. R1 is only the zero used to set it.
                    ctx.R1 = 0u;
                    ctx.R10 = ctx.R1;
                    // sp+56 takes i+1 at the top of the row, so the row tail can store it back to
                    // sp+32 and compare it with the count without recomputing it. R10 is the inner
                    // index j.
                    ctx.R2 = Loads.Word(ctx.R13 + 32, 2450428430u);
                    ctx.R2 = ctx.R2 + 1;
                    AGBModern.Memory.Write32(ctx.R13 + 56, ctx.R2);
                    ctx.R3 = Loads.Word(ctx.R13 + 20, 3660634672u);
                    uint temp_r10 = ctx.R10;
                    uint temp_r3_7 = ctx.R3;
                    uint temp_r0_4 = temp_r10 - temp_r3_7;
                    ctx.N = (temp_r0_4 & 2147483648u) != 0u;
                    ctx.V = (((temp_r10 ^ temp_r3_7) & (temp_r10 ^ temp_r0_4)) & 2147483648u) != 0u;
                    // An inner count of zero or below leaves the row untouched but still advances
                    // i.
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        // R1 = grid + 8 + i*480, pointing at byte 8 of cell (i, 0). For i = 2:
                        // (2<<4) - 2 = 30, and 30<<5 = 960 = 2*480.
                        ctx.R4 = Loads.Word(ctx.R13 + 32, 453581577u);
                        ctx.R1 = ctx.R4 << 4;
                        ctx.R1 = ctx.R1 - ctx.R4;
                        // R3 stays zero for the whole row. The byte-8 branch stores it into the
                        // four pending flags, so nothing else in the row may write R3.
                        ctx.R3 = 0u;
                        ctx.R1 = ctx.R1 << 5;
                        ctx.R0 = Loads.Word(ctx.R13 + 12, 403249161u);
                        // R1 points at byte 8 rather than at the cell start. Offsets 11..18 from
                        // R1 then reach cell bytes 19..26, so R1 + 15 is byte 23.
                        ctx.R0 = ctx.R0 + 8;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        while (true)
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            // A nonzero byte 8 zeroes all four pending flags 23..26 and skips the
                            // edge checks, so such a cell never starts a hallway in phase two.
                            ctx.R2 = AGBModern.Memory.Read8(ctx.R1, 3489976324u);
                            uint temp_r2 = ctx.R2;
                            ctx.Z = temp_r2 == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 3, 0);
                                // R1 + 15..18 are cell bytes 23..26, the pending flags. Bytes
                                // 19..22 keep whatever they held on this path.
                                AGBModern.Memory.Write8(ctx.R1 + 15, (byte)ctx.R3);
                                AGBModern.Memory.Write8(ctx.R1 + 16, (byte)ctx.R3);
                                AGBModern.Memory.Write8(ctx.R1 + 17, (byte)ctx.R3);
                                AGBModern.Memory.Write8(ctx.R1 + 18, (byte)ctx.R3);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // The jump skips both the edge checks and the 19..22 to 23..26
                                // copy, so the flags just cleared stay cleared.
                                goto L0;
                            }
                            // On this path R2 still holds byte 8, which is zero, so every edge
                            // write below stores zero.
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // When i <= 0, byte 21 is cleared. Byte 21 is copied into 25, which
                            // phase two follows toward cell i-1, so this keeps phase two from
                            // reading the 480 bytes before the grid.
                            ctx.R5 = Loads.Word(ctx.R13 + 32, 3691043840u);
                            uint temp_r5 = ctx.R5;
                            // Subtracting 0 always gives V = 0, so the test below depends only on
                            // the sign and zero-ness of i.
                            uint temp_r0_5 = temp_r5 - 0u;
                            ctx.N = (temp_r0_5 & 2147483648u) != 0u;
                            ctx.Z = temp_r0_5 == 0u;
                            ctx.V = (((temp_r5 ^ 0u) & (temp_r5 ^ temp_r0_5)) & 2147483648u) != 0u;
                            // !Z && N == V is signed >, so only i > 0 keeps byte 21. Both i = 0
                            // and any negative i clear it.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                // R1 + 13 is cell byte 21.
                                AGBModern.Memory.Write8(ctx.R1 + 13, (byte)ctx.R2);
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // When j <= 0, byte 19 is cleared. It feeds flag 23, which phase two
                            // follows toward cell j-1.
                            ctx.R6 = ctx.R10;
                            uint temp_r6 = ctx.R6;
                            uint temp_r0_6 = temp_r6 - 0u;
                            ctx.N = (temp_r0_6 & 2147483648u) != 0u;
                            ctx.Z = temp_r0_6 == 0u;
                            ctx.V = (((temp_r6 ^ 0u) & (temp_r6 ^ temp_r0_6)) & 2147483648u) != 0u;
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                // R1 + 11 is cell byte 19. The first cell of every row, j = 0,
                                // always loses it.
                                AGBModern.Memory.Write8(ctx.R1 + 11, (byte)ctx.R2);
                            }
                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                            // When i >= outer count - 1, byte 22 is cleared. It feeds flag 26,
                            // toward cell i+1. With an outer count of 4, only i = 3 is cleared.
                            ctx.R0 = Loads.Word(ctx.R13 + 16, 2668142344u);
                            // With an outer count of 1, count - 1 is 0, and the only row, i = 0,
                            // is cleared because 0 >= 0.
                            ctx.R0 = ctx.R0 - 1;
                            ctx.R7 = Loads.Word(ctx.R13 + 32, 3674266368u);
                            uint temp_r7_2 = ctx.R7;
                            uint temp_r0_7 = temp_r7_2 - ctx.R0;
                            ctx.N = (temp_r0_7 & 2147483648u) != 0u;
                            ctx.V = (((temp_r7_2 ^ ctx.R0) & (temp_r7_2 ^ temp_r0_7)) & 2147483648u) != 0u;
                            // N != V is signed <, so any row below the last keeps byte 22.
                            if (ctx.N != ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                // R1 + 14 is cell byte 22.
                                AGBModern.Memory.Write8(ctx.R1 + 14, (byte)ctx.R2);
                            }
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // When j >= inner count - 1, byte 20 is cleared. It feeds flag 24,
                            // toward cell j+1.
                            ctx.R0 = Loads.Word(ctx.R13 + 20, 1166165378u);
                            // With an inner count of 3, count - 1 is 2, so only j = 2 loses byte
                            // 20.
                            ctx.R0 = ctx.R0 - 1;
                            uint temp_r0_8 = ctx.R10;
                            uint temp_r3_12 = temp_r0_8 - ctx.R0;
                            ctx.N = (temp_r3_12 & 2147483648u) != 0u;
                            ctx.V = (((temp_r0_8 ^ ctx.R0) & (temp_r0_8 ^ temp_r3_12)) & 2147483648u) != 0u;
                            if (ctx.N != ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                // R1 + 12 is cell byte 20.
                                AGBModern.Memory.Write8(ctx.R1 + 12, (byte)ctx.R2);
                            }
                            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0, 0, 0, 7, 1);
                            // The pairs copied are 19→23, 20→24, 21→25 and 22→26. Phase two clears
                            // only 23..26, so 19..22 keep the edge-cleared values afterwards.
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 11, 2064153352u);
                            AGBModern.Memory.Write8(ctx.R1 + 15, (byte)ctx.R0);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 12, 2068347720u);
                            AGBModern.Memory.Write8(ctx.R1 + 16, (byte)ctx.R0);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 13, 2072542088u);
                            AGBModern.Memory.Write8(ctx.R1 + 17, (byte)ctx.R0);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 14, 824193312u);
                            AGBModern.Memory.Write8(ctx.R1 + 18, (byte)ctx.R0);
                        // The byte-8 path and the copy path both meet here before moving to the
                        // next j.
                        L0:
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // R1 steps one 32-byte cell, so it keeps pointing at byte 8 of cell
                            // (i, j).
                            ctx.R1 = ctx.R1 + 32;
                            ctx.R0 = 1u;
                            // Thumb has no immediate add for a high register such as R10, so 1 is
                            // moved through R0 first.
                            ctx.R10 = ctx.R10 + ctx.R0;
                            ctx.R2 = Loads.Word(ctx.R13 + 20, 3688291286u);
                            uint temp_r10_2 = ctx.R10;
                            uint temp_r2_2 = ctx.R2;
                            uint temp_r0_10 = temp_r10_2 - temp_r2_2;
                            ctx.N = (temp_r0_10 & 2147483648u) != 0u;
                            ctx.V = (((temp_r10_2 ^ temp_r2_2) & (temp_r10_2 ^ temp_r0_10)) & 2147483648u) != 0u;
                            // j >= inner count ends the row. The test is signed like the others.
                            if (ctx.N == ctx.V)
                            {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Stores the next outer index. The loop ends once it reaches the outer count.
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                    // sp+56 still holds i+1 from the top of the row, because nothing inside the
                    // row writes that slot.
                    ctx.R3 = Loads.Word(ctx.R13 + 56, 2617547780u);
                    AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R3);
                    ctx.R4 = Loads.Word(ctx.R13 + 16, 3686915009u);
                    uint temp_r3_18 = ctx.R3;
                    uint temp_r4_10 = ctx.R4;
                    uint temp_r0_11 = temp_r3_18 - temp_r4_10;
                    ctx.N = (temp_r0_11 & 2147483648u) != 0u;
                    ctx.V = (((temp_r3_18 ^ temp_r4_10) & (temp_r3_18 ^ temp_r0_11)) & 2147483648u) != 0u;
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Phase two. It walks every cell and builds one hallway for each pending flag 23..26
            // still set. An outer count of zero or below skips it.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
            // i restarts at 0 in sp+32. Phase one left it equal to the outer count.
            ctx.R5 = 0u;
            AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R5);
            ctx.R6 = Loads.Word(ctx.R13 + 16, 3674266368u);
            uint temp_r5_2 = ctx.R5;
            uint temp_r6_2 = ctx.R6;
            uint temp_r0_12 = temp_r5_2 - temp_r6_2;
            ctx.N = (temp_r0_12 & 2147483648u) != 0u;
            ctx.V = (((temp_r5_2 ^ temp_r6_2) & (temp_r5_2 ^ temp_r0_12)) & 2147483648u) != 0u;
            // N != V means 0 < outer count, so the row loop is entered.
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // With no rows, control goes straight to the phase-three switch test. Phase three
                // then checks the outer count again before its own loop.
                goto L8;
            }
            while (true)
            {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Per-row setup. j restarts at 0, and i+1 is parked in sp+56 for the row tail.
                ctx.R7 = 0u;
                // R10 again holds j. It is callee-saved, so it survives the DungeonRandRange and
                // CreateHallway calls made for each cell.
                ctx.R10 = ctx.R7;
                ctx.R0 = Loads.Word(ctx.R13 + 32, 2416873486u);
                ctx.R0 = ctx.R0 + 1;
                AGBModern.Memory.Write32(ctx.R13 + 56, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 20, 3674266368u);
                uint temp_r10_4 = ctx.R10;
                uint temp_r1_19 = ctx.R1;
                uint temp_r3_29 = temp_r10_4 - temp_r1_19;
                ctx.N = (temp_r3_29 & 2147483648u) != 0u;
                ctx.V = (((temp_r10_4 ^ temp_r1_19) & (temp_r10_4 ^ temp_r3_29)) & 2147483648u) != 0u;
                // An inner count of zero or below skips the whole row.
                if (ctx.N != ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // An empty row jumps to the row tail, which still stores i+1 and tests it.
                    goto L7;
                }
                AGBModern.Scheduler.Cycles += 10 + CPUTiming.ROMFetch(11, 5, 8, 6, 5);
                // Row pointers for cell (i, 0). R5 is the cell itself, R8 the cell at i+1, R7 the
                // cell at i-1, sp+80 the cell at j+1 and R6 the cell at j-1; all five advance by
                // 32 per j. For i = 0, R7 points before the grid, and at the ends of a row R6 and
                // sp+80 point outside it. They are read only when the matching pending flag
                // survived phase one's edge clearing.
                ctx.R2 = Loads.Word(ctx.R13 + 32, 2450559504u);
                ctx.R2 = ctx.R2 << 4;
                // sp+64 gets i*16, and i*16 - i = i*15 is the cell count of the rows before i.
                AGBModern.Memory.Write32(ctx.R13 + 64, ctx.R2);
                ctx.R3 = Loads.Word(ctx.R13 + 32, 21561673u);
                // R1 = (i*16 - i)*32 = i*480. For i = 3: 48 - 3 = 45, and 45*32 = 1440.
                ctx.R1 = ctx.R2 - ctx.R3;
                ctx.R1 = ctx.R1 << 5;
                ctx.R4 = 0u;
                // sp+72 is j*32, the byte offset of cell j inside its row. It starts at 0 and
                // steps by 32.
                AGBModern.Memory.Write32(ctx.R13 + 72, ctx.R4);
                ctx.R5 = Loads.Word(ctx.R13 + 12, 7733366u);
                // 240<<1 = 480, one row.
                ctx.R6 = 240u;
                ctx.R6 = ctx.R6 << 1;
                // R6 = 480 is added first, so R0 is grid + 480, and the next line adds i*480.
                ctx.R0 = ctx.R5 + ctx.R6;
                ctx.R0 = ctx.R0 + ctx.R1;
                // R8 = grid + 480 + i*480, cell (i+1, 0).
                ctx.R8 = ctx.R0;
                // R5 = grid + i*480, cell (i, 0).
                ctx.R5 = ctx.R1 + ctx.R5;
                ctx.R7 = Loads.Word(ctx.R13 + 12, 414718136u);
                // 4294966816 is -480 as an unsigned value; adding it steps back one row.
                ctx.R2 = 4294966816u;
                ctx.R0 = ctx.R7 + ctx.R2;
                // R7 = grid - 480 + i*480, cell (i-1, 0). For i = 0 this is 480 bytes before the
                // grid.
                ctx.R7 = ctx.R1 + ctx.R0;
                // sp+76 starts at the inner word array passed on the caller's stack and advances 4
                // per j, so it always points at entry j.
                ctx.R3 = Loads.Word(ctx.R13 + 120, 2550372355u);
                AGBModern.Memory.Write32(ctx.R13 + 76, ctx.R3);
                ctx.R0 = Loads.Word(ctx.R13 + 12, 403183624u);
                ctx.R0 = ctx.R0 + 32;
                ctx.R0 = ctx.R1 + ctx.R0;
                // sp+80 = grid + 32 + i*480, cell (i, 1). It lives in a stack slot because R4
                // through R10 are already taken.
                AGBModern.Memory.Write32(ctx.R13 + 80, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R13 + 12, 403576846u);
                ctx.R0 = ctx.R0 - 32;
                // R6 = grid - 32 + i*480, one cell before (i, 0). For i = 0 it is 32 bytes before
                // the grid.
                ctx.R6 = ctx.R1 + ctx.R0;
                // sp+36 = outer word array + i*4, the entry for this row. Directions 25 and 23
                // read it directly; direction 26 reads the next entry.
                ctx.R4 = Loads.Word(ctx.R13 + 32, 2567346438u);
                // Entries are 4 bytes, so i*4 is the byte offset of entry i. For i = 5 that offset
                // is 20.
                ctx.R0 = ctx.R4 << 2;
                ctx.R1 = Loads.Word(ctx.R13 + 24, 2416545801u);
                ctx.R0 = ctx.R0 + ctx.R1;
                AGBModern.Memory.Write32(ctx.R13 + 36, ctx.R0);
                while (true)
                {
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 0, 4, 0, 4);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // R4 is rebuilt as grid + i*480 + j*32 and equals R5 here. It is reused below
                    // for a random coordinate.
                    ctx.R2 = Loads.Word(ctx.R13 + 32, 444603008u);
                    ctx.R0 = ctx.R2 << 4;
                    ctx.R0 = ctx.R0 - ctx.R2;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R3 = Loads.Word(ctx.R13 + 12, 2568132882u);
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R1 = Loads.Word(ctx.R13 + 72, 2048948768u);
                    ctx.R4 = ctx.R1 + ctx.R0;
                    // A nonzero byte 8 on the current cell skips all four directions and the
                    // random draws.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 8, 3489714176u);
                    uint temp_r0_16 = ctx.R0;
                    ctx.Z = temp_r0_16 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The jump lands at L6, which still advances every pointer and j. This
                        // keeps the five neighbour pointers in step even for skipped cells.
                        goto L6;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // When byte 10 is set, the hallway start is drawn at random inside the cell.
                    // R9 comes from halfwords 0 and 4, and R4 from halfwords 2 and 6, each via
                    // DungeonRandRange(first + 1, last - 1). Otherwise the corner halfwords 0 and
                    // 2 are used unchanged. These draws happen before any direction flag is looked
                    // at, so every cell with byte 8 clear and byte 10 set takes two values from
                    // the random stream even when it builds no hallway. Moving them would shift
                    // every later random result.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 10, 3491024916u);
                    uint temp_r0_17 = ctx.R0;
                    ctx.Z = temp_r0_17 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        ctx.R2 = 0u;
                        // R0 = halfword 0 + 1 and R1 = halfword 4 - 1 are the two bounds given to
                        // DungeonRandRange. For halfwords 10 and 15 the bounds are 11 and 14.
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 587473668u);
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R3 = 4u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4030132278u);
                        uint temp_r1_25 = ctx.R1;
                        uint temp_ip_4 = 1u;
                        uint temp_r1_26 = temp_r1_25 - temp_ip_4;
                        ctx.N = (temp_r1_26 & 2147483648u) != 0u;
                        ctx.Z = temp_r1_26 == 0u;
                        ctx.C = temp_r1_25 >= temp_ip_4;
                        ctx.V = (((temp_r1_25 ^ temp_ip_4) & (temp_r1_25 ^ temp_r1_26)) & 2147483648u) != 0u;
                        ctx.R1 = temp_r1_26;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 is set to an odd return address. If the call unwinds, execution
                        // resumes at that address with the Thumb bit cleared, 134535671 →
                        // 134535670. When TryResumeAt fails, the method returns at once without
                        // restoring its frame.
                        ctx.R14 = 134535671u;
                        Funcs.DungeonRandRange(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134535670u))
                        {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                        // R9 and R4 must survive the calls below. They are callee-saved under the
                        // ARM calling convention, so every direction reuses the same start: R9
                        // along the halfword 0/4 axis and R4 along the halfword 2/6 axis.
                        ctx.R9 = ctx.R0;
                        ctx.R1 = 2u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 570827270u);
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R2 = 6u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4030132278u);
                        uint temp_r1_27 = ctx.R1;
                        uint temp_ip_5 = 1u;
                        uint temp_r1_28 = temp_r1_27 - temp_ip_5;
                        ctx.N = (temp_r1_28 & 2147483648u) != 0u;
                        ctx.Z = temp_r1_28 == 0u;
                        ctx.C = temp_r1_27 >= temp_ip_5;
                        ctx.V = (((temp_r1_27 ^ temp_ip_5) & (temp_r1_27 ^ temp_r1_28)) & 2147483648u) != 0u;
                        ctx.R1 = temp_r1_28;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134535689u;
                        Funcs.DungeonRandRange(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134535688u))
                        {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // From here on R4 no longer points at the cell. The direction blocks below
                        // reach the current cell only through R5.
                        ctx.R4 = ctx.R0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 0, 2);
                    ctx.R0 = 0u;
                    // Without byte 10, the start is the cell's corner: R9 = halfword 0 and R4 =
                    // halfword 2.
                    ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 553787650u);
                    ctx.R9 = ctx.R3;
                    ctx.R1 = 2u;
                    // R4 is the base of both loads, so halfword 2 must be read last. Reading it
                    // first would make the halfword 0 load use a coordinate as an address.
                    ctx.R4 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 671098880u);
                // In phase two this method only ever writes zero into flags 23..26. A flag that
                // phase one cleared at a grid edge therefore stays cleared for the rest of the
                // phase.
                L1:
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Direction 23 links to cell j-1 through R6.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 23, 3492401193u);
                    uint temp_r0_22 = ctx.R0;
                    ctx.Z = temp_r0_22 == 0u;
                    // Cell j-1 is visited first. When its flag 24 is set, its direction 24 clears
                    // this flag, so a pair with both halves set is linked from cell j-1.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // If the neighbour's byte 8 is set, no hallway is built. The flag clearing
                        // after this block still runs, so both cells still get byte 11 set.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 8, 3508588832u);
                        uint temp_r0_23 = ctx.R0;
                        ctx.Z = temp_r0_23 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // If the neighbour has byte 10 set, its end point is drawn from its
                            // halfwords 0/4 as (first + 1, last - 1). Otherwise its halfword 0 is
                            // used as is.
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 10, 3490304009u);
                            uint temp_r0_24 = ctx.R0;
                            ctx.Z = temp_r0_24 == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                ctx.R2 = 0u;
                                // R0 = neighbour halfword 0 + 1 and R1 = neighbour halfword 4 - 1,
                                // the same bounds the current cell used for R9.
                                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 587473668u);
                                ctx.R0 = ctx.R0 + 1;
                                ctx.R3 = 4u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 4030132278u);
                                uint temp_r1_34 = ctx.R1;
                                uint temp_ip_6 = 1u;
                                uint temp_r1_35 = temp_r1_34 - temp_ip_6;
                                ctx.N = (temp_r1_35 & 2147483648u) != 0u;
                                ctx.Z = temp_r1_35 == 0u;
                                ctx.C = temp_r1_34 >= temp_ip_6;
                                ctx.V = (((temp_r1_34 ^ temp_ip_6) & (temp_r1_34 ^ temp_r1_35)) & 2147483648u) != 0u;
                                ctx.R1 = temp_r1_35;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134535741u;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134535740u))
                                {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // R2 is the neighbour's point on the halfword 0/4 axis, the same
                                // axis as R9.
                                ctx.R2 = ctx.R0;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L2;
                            }
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                            ctx.R0 = 0u;
                            // Without byte 10, the neighbour's halfword 0 is used unchanged.
                            ctx.R2 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 1592352489u);
                        L2:
                            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 1, 3, 6, 2);
                            // CreateHallway gets R0 = start from R9 and R1 = the current cell's
                            // halfword 2. It also gets R2 = the neighbour point, R3 = the
                            // neighbour's halfword 6 minus 1, and on the stack 1, outer array
                            // entry i and inner array entry j.
                            ctx.R3 = 2u;
                            // The current halfword 2 is read through R5, since R4 now holds a
                            // coordinate. It and the neighbour's halfword 6 - 1 are the two ends
                            // on the halfword 2/6 axis, while R0 and R2 are points on the other
                            // axis.
                            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1580424755u);
                            ctx.R0 = 6u;
                            ctx.R3 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 1184646812u);
                            uint temp_r3_45 = ctx.R3;
                            uint temp_ip_7 = 1u;
                            uint temp_r3_46 = temp_r3_45 - temp_ip_7;
                            ctx.C = temp_r3_45 >= temp_ip_7;
                            ctx.V = (((temp_r3_45 ^ temp_ip_7) & (temp_r3_45 ^ temp_r3_46)) & 2147483648u) != 0u;
                            ctx.R3 = temp_r3_46;
                            // R12 holds the fourth argument while R3 is reused as scratch for the
                            // stack arguments. It goes back into R3 just before the call.
                            ctx.R12 = ctx.R3;
                            uint temp_r3_48 = 1u;
                            ctx.N = (temp_r3_48 & 2147483648u) != 0u;
                            ctx.Z = temp_r3_48 == 0u;
                            ctx.R3 = temp_r3_48;
                            // The first stack argument is 1 for the two inner-axis directions (23,
                            // 24) and 0 for the two outer-axis ones (25, 26).
                            AGBModern.Memory.Write32(ctx.R13, ctx.R3);
                            ctx.R3 = Loads.Word(ctx.R13 + 36, 2416021505u);
                            // sp+36 holds a pointer, so the entry itself is loaded through it.
                            ctx.R0 = Loads.Word(ctx.R3, 2601753363u);
                            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
                            ctx.R3 = Loads.Word(ctx.R13 + 76, 2416087042u);
                            // sp+76 points at inner entry j. L6 advances it by 4 after every cell.
                            ctx.R0 = Loads.Word(ctx.R3, 1179141704u);
                            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
                            // R9 goes into R0 last, after R0 has served as scratch for the stack
                            // values.
                            ctx.R0 = ctx.R9;
                            ctx.R3 = ctx.R12;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134535785u;
                            Funcs.CreateHallway(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134535784u))
                            {
                                return;
                            }
                        }
                        // Clears this cell's flag 23 and the neighbour's mirror flag 24, and sets
                        // byte 11 on both. Clearing both halves means a pair gets at most one
                        // hallway, whichever side the walk reaches first.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 1, 2, 0);
                        ctx.R0 = 0u;
                        AGBModern.Memory.Write8(ctx.R5 + 23, (byte)ctx.R0);
                        AGBModern.Memory.Write8(ctx.R6 + 24, (byte)ctx.R0);
                        ctx.R1 = 1u;
                        AGBModern.Memory.Write8(ctx.R5 + 11, (byte)ctx.R1);
                        AGBModern.Memory.Write8(ctx.R6 + 11, (byte)ctx.R1);
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Direction 24 links to cell j+1, whose address is kept at sp+80.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 24, 3492597804u);
                    uint temp_r0_31 = ctx.R0;
                    ctx.Z = temp_r0_31 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // R2 takes the j+1 pointer from sp+80 for the byte checks. The halfword
                        // reads below reach the same cell as R5 + 32.
                        ctx.R2 = Loads.Word(ctx.R13 + 80, 671098880u);
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 8, 3508654369u);
                        uint temp_r0_32 = ctx.R0;
                        ctx.Z = temp_r0_32 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 10, 3490304009u);
                            uint temp_r0_33 = ctx.R0;
                            ctx.Z = temp_r0_33 == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                ctx.R3 = 32u;
                                // The neighbour sits at R5 + 32, so offsets 32 and 36 are its
                                // halfwords 0 and 4.
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 572793380u);
                                ctx.R0 = ctx.R0 + 1;
                                ctx.R2 = 36u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4030132278u);
                                uint temp_r1_43 = ctx.R1;
                                uint temp_ip_8 = 1u;
                                uint temp_r1_44 = temp_r1_43 - temp_ip_8;
                                ctx.N = (temp_r1_44 & 2147483648u) != 0u;
                                ctx.Z = temp_r1_44 == 0u;
                                ctx.C = temp_r1_43 >= temp_ip_8;
                                ctx.V = (((temp_r1_43 ^ temp_ip_8) & (temp_r1_43 ^ temp_r1_44)) & 2147483648u) != 0u;
                                ctx.R1 = temp_r1_44;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134535833u;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134535832u))
                                {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R2 = ctx.R0;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L3;
                            }
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                            ctx.R3 = 32u;
                            // Without byte 10, the neighbour's halfword 0 at R5 + 32 is used
                            // unchanged.
                            ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1579769385u);
                        L3:
                            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 4, 5, 2);
                            // Arguments: R0 = R9, R1 = the current cell's halfword 6 minus 1, R2 =
                            // the neighbour point and R3 = the neighbour's halfword 2. The stack
                            // gets 1, outer entry i, and inner entry j+1 minus 1. With an inner
                            // array of {0, 12, 24} and j = 0, that last value is 11.
                            ctx.R0 = 6u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 539107362u);
                            // Halfword 6 - 1 is the current cell's last coordinate on the halfword
                            // 2/6 axis. For halfword 6 = 9 it is 8.
                            ctx.R1 = ctx.R1 - 1;
                            ctx.R0 = 34u;
                            // R5 + 34 is halfword 2 of cell j+1.
                            ctx.R3 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 587277057u);
                            ctx.R12 = ctx.R3;
                            ctx.R3 = 1u;
                            AGBModern.Memory.Write32(ctx.R13, ctx.R3);
                            ctx.R3 = Loads.Word(ctx.R13 + 36, 2416021505u);
                            ctx.R0 = Loads.Word(ctx.R3, 2601753363u);
                            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
                            ctx.R3 = Loads.Word(ctx.R13 + 76, 939603969u);
                            ctx.R0 = Loads.Word(ctx.R3 + 4, 2416087042u);
                            uint temp_r0_39 = ctx.R0;
                            uint temp_ip_9 = 1u;
                            uint temp_r0_40 = temp_r0_39 - temp_ip_9;
                            ctx.N = (temp_r0_40 & 2147483648u) != 0u;
                            ctx.Z = temp_r0_40 == 0u;
                            ctx.C = temp_r0_39 >= temp_ip_9;
                            ctx.V = (((temp_r0_39 ^ temp_ip_9) & (temp_r0_39 ^ temp_r0_40)) & 2147483648u) != 0u;
                            ctx.R0 = temp_r0_40;
                            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
                            ctx.R0 = ctx.R9;
                            ctx.R3 = ctx.R12;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134535879u;
                            Funcs.CreateHallway(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134535878u))
                            {
                                return;
                            }
                        }
                        // Clears flag 24 here and mirror flag 23 on cell j+1, and marks both with
                        // byte 11.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 3, 0);
                        ctx.R0 = 0u;
                        AGBModern.Memory.Write8(ctx.R5 + 24, (byte)ctx.R0);
                        // After the call R1 no longer holds anything useful, so the j+1 pointer is
                        // read again from sp+80. The path without a call takes the same reload.
                        ctx.R1 = Loads.Word(ctx.R13 + 80, 570499585u);
                        AGBModern.Memory.Write8(ctx.R1 + 23, (byte)ctx.R0);
                        ctx.R2 = 1u;
                        AGBModern.Memory.Write8(ctx.R5 + 11, (byte)ctx.R2);
                        AGBModern.Memory.Write8(ctx.R1 + 11, (byte)ctx.R2);
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Direction 25 links to cell i-1 through R7.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 25, 3492401193u);
                    uint temp_r0_52 = ctx.R0;
                    ctx.Z = temp_r0_52 == 0u;
                    // Row i-1 is walked before row i. When cell i-1's flag 26 is set, its
                    // direction 26 clears this flag, so a pair with both halves set is linked from
                    // row i-1.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // R7 + 8 is byte 8 of cell i-1, 480 bytes back.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 8, 3508588832u);
                        uint temp_r0_53 = ctx.R0;
                        ctx.Z = temp_r0_53 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 10, 3490304009u);
                            uint temp_r0_54 = ctx.R0;
                            ctx.Z = temp_r0_54 == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                ctx.R3 = 2u;
                                // If the neighbour has byte 10 set, its end point is drawn from
                                // halfwords 2/6; otherwise its halfword 2 is used.
                                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 570827270u);
                                ctx.R0 = ctx.R0 + 1;
                                ctx.R2 = 6u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4030132278u);
                                uint temp_r1_61 = ctx.R1;
                                uint temp_ip_10 = 1u;
                                uint temp_r1_62 = temp_r1_61 - temp_ip_10;
                                ctx.N = (temp_r1_62 & 2147483648u) != 0u;
                                ctx.Z = temp_r1_62 == 0u;
                                ctx.C = temp_r1_61 >= temp_ip_10;
                                ctx.V = (((temp_r1_61 ^ temp_ip_10) & (temp_r1_61 ^ temp_r1_62)) & 2147483648u) != 0u;
                                ctx.R1 = temp_r1_62;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134535927u;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134535926u))
                                {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // R3 is the neighbour's point on the halfword 2/6 axis, the same
                                // axis as R4.
                                ctx.R3 = ctx.R0;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L4;
                            }
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                            ctx.R0 = 2u;
                            // Without byte 10, the neighbour's halfword 2 is used unchanged.
                            ctx.R3 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 1583898216u);
                        L4:
                            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 1, 3, 6, 2);
                            // Arguments: R0 = the current cell's halfword 0 and R1 = R4. R2 = the
                            // neighbour's halfword 4 minus 1, and R3 = the neighbour point. The
                            // stack gets 0, outer entry i and inner entry j.
                            ctx.R1 = 0u;
                            // For the two i directions, R0 is a corner of the current cell and R1
                            // is the point in R4. In 23 and 24 these roles were the other way
                            // round: R0 was the point and R1 a corner.
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1585077882u);
                            ctx.R1 = 4u;
                            ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1183925905u);
                            ctx.R2 = ctx.R2 - 1;
                            // R9 is borrowed for the third argument while R2 builds the stack
                            // arguments. This overwrites the start kept in R9, so directions 23
                            // and 24 must run before this one. Direction 26 writes R9 before it
                            // reads it.
                            ctx.R9 = ctx.R2;
                            ctx.R2 = 0u;
                            AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                            ctx.R2 = Loads.Word(ctx.R13 + 36, 2432798977u);
                            ctx.R1 = Loads.Word(ctx.R2, 2584975891u);
                            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                            ctx.R2 = Loads.Word(ctx.R13 + 76, 2432864514u);
                            ctx.R1 = Loads.Word(ctx.R2, 471931937u);
                            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R1);
                            uint temp_r1_70 = ctx.R4;
                            uint temp_r2_4 = 0u;
                            uint temp_r1_71 = temp_r1_70 + temp_r2_4;
                            ctx.N = (temp_r1_71 & 2147483648u) != 0u;
                            ctx.Z = temp_r1_71 == 0u;
                            ctx.C = temp_r1_71 < temp_r1_70;
                            ctx.V = (((temp_r1_70 ^ temp_r1_71) & (temp_r2_4 ^ temp_r1_71)) & 2147483648u) != 0u;
                            ctx.R1 = temp_r1_71;
                            ctx.R2 = ctx.R9;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134535971u;
                            Funcs.CreateHallway(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134535970u))
                            {
                                return;
                            }
                        }
                        // Clears flag 25 here and mirror flag 26 on cell i-1, and marks both with
                        // byte 11.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 1, 2, 0);
                        ctx.R3 = 0u;
                        AGBModern.Memory.Write8(ctx.R5 + 25, (byte)ctx.R3);
                        // R7 + 26 is cell i-1's flag toward i+1, so both halves of the pair end up
                        // cleared.
                        AGBModern.Memory.Write8(ctx.R7 + 26, (byte)ctx.R3);
                        ctx.R0 = 1u;
                        AGBModern.Memory.Write8(ctx.R5 + 11, (byte)ctx.R0);
                        AGBModern.Memory.Write8(ctx.R7 + 11, (byte)ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Direction 26 links to cell i+1 through R8.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 26, 3492728878u);
                    uint temp_r0_61 = ctx.R0;
                    ctx.Z = temp_r0_61 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        // R1 is cell i+1, taken from R8.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 8, 3508785443u);
                        uint temp_r0_62 = ctx.R0;
                        ctx.Z = temp_r0_62 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 10, 3490304009u);
                            uint temp_r0_63 = ctx.R0;
                            ctx.Z = temp_r0_63 == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                ctx.R2 = 2u;
                                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 587604742u);
                                ctx.R0 = ctx.R0 + 1;
                                ctx.R3 = 6u;
                                // R1 is both the base and the destination, so halfword 2 goes into
                                // R0 first. After this load R1 no longer points at the cell.
                                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4030132278u);
                                uint temp_r1_79 = ctx.R1;
                                uint temp_ip_11 = 1u;
                                uint temp_r1_80 = temp_r1_79 - temp_ip_11;
                                ctx.N = (temp_r1_80 & 2147483648u) != 0u;
                                ctx.Z = temp_r1_80 == 0u;
                                ctx.C = temp_r1_79 >= temp_ip_11;
                                ctx.V = (((temp_r1_79 ^ temp_ip_11) & (temp_r1_79 ^ temp_r1_80)) & 2147483648u) != 0u;
                                ctx.R1 = temp_r1_80;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134536019u;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536018u))
                                {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R3 = ctx.R0;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L5;
                            }
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                            // R0 = R8 is cell i+1 again. Its halfword 2 becomes R3 unchanged.
                            ctx.R0 = ctx.R8;
                            ctx.R1 = 2u;
                            ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1588092584u);
                        L5:
                            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 2, 4, 5, 2);
                            // Arguments: R0 = the current cell's halfword 4 minus 1, R1 = R4, R2 =
                            // the neighbour's halfword 0 and R3 = the neighbour point. The stack
                            // gets 0, outer entry i+1 minus 1 (read through sp+36 + 4) and inner
                            // entry j.
                            ctx.R2 = 4u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1178682945u);
                            // Halfword 4 - 1 is the current cell's last coordinate on the halfword
                            // 0/4 axis, the side facing i+1.
                            ctx.R0 = ctx.R0 - 1;
                            ctx.R1 = ctx.R8;
                            ctx.R2 = 0u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 553656576u);
                            // R9 is borrowed for the third argument, as in direction 25.
                            ctx.R9 = ctx.R1;
                            ctx.R1 = 0u;
                            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                            ctx.R2 = Loads.Word(ctx.R13 + 36, 956381441u);
                            // sp+36 + 4 is outer entry i+1. The value passed is that entry minus
                            // 1.
                            ctx.R1 = Loads.Word(ctx.R2 + 4, 2432798977u);
                            ctx.R1 = ctx.R1 - 1;
                            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                            ctx.R2 = Loads.Word(ctx.R13 + 76, 2432864514u);
                            ctx.R1 = Loads.Word(ctx.R2, 471931937u);
                            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R1);
                            uint temp_r1_99 = ctx.R4;
                            uint temp_r2_10 = 0u;
                            uint temp_r1_100 = temp_r1_99 + temp_r2_10;
                            ctx.N = (temp_r1_100 & 2147483648u) != 0u;
                            ctx.Z = temp_r1_100 == 0u;
                            ctx.C = temp_r1_100 < temp_r1_99;
                            ctx.V = (((temp_r1_99 ^ temp_r1_100) & (temp_r2_10 ^ temp_r1_100)) & 2147483648u) != 0u;
                            ctx.R1 = temp_r1_100;
                            ctx.R2 = ctx.R9;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134536069u;
                            Funcs.CreateHallway(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536068u))
                            {
                                return;
                            }
                        }
                        // Clears flag 26 here and mirror flag 25 on cell i+1, and marks both with
                        // byte 11.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 3, 2, 1, 0);
                        ctx.R3 = 0u;
                        AGBModern.Memory.Write8(ctx.R5 + 26, (byte)ctx.R3);
                        // R4 takes cell i+1 for the two writes, which discards the coordinate it
                        // held. R4 is rebuilt at the top of the next cell.
                        ctx.R4 = ctx.R8;
                        AGBModern.Memory.Write8(ctx.R4 + 25, (byte)ctx.R3);
                        ctx.R0 = 1u;
                        AGBModern.Memory.Write8(ctx.R5 + 11, (byte)ctx.R0);
                        AGBModern.Memory.Write8(ctx.R4 + 11, (byte)ctx.R0);
                    }
                // This step moves to cell j+1. The byte offset at sp+72, the pointers R5, R6, R7,
                // R8 and sp+80, and the inner-array pointer at sp+76 all move together, so each
                // keeps its relation to j.
                L6:
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 6, 1, 3);
                    ctx.R1 = Loads.Word(ctx.R13 + 72, 2433913106u);
                    ctx.R1 = ctx.R1 + 32;
                    AGBModern.Memory.Write32(ctx.R13 + 72, ctx.R1);
                    ctx.R2 = 32u;
                    ctx.R8 = ctx.R8 + ctx.R2;
                    ctx.R5 = ctx.R5 + 32;
                    ctx.R7 = ctx.R7 + 32;
                    ctx.R3 = Loads.Word(ctx.R13 + 76, 2467533587u);
                    ctx.R3 = ctx.R3 + 4;
                    AGBModern.Memory.Write32(ctx.R13 + 76, ctx.R3);
                    ctx.R4 = Loads.Word(ctx.R13 + 80, 2484376596u);
                    ctx.R4 = ctx.R4 + 32;
                    AGBModern.Memory.Write32(ctx.R13 + 80, ctx.R4);
                    ctx.R6 = ctx.R6 + 32;
                    ctx.R0 = 1u;
                    ctx.R10 = ctx.R10 + ctx.R0;
                    ctx.R1 = Loads.Word(ctx.R13 + 20, 3657488896u);
                    uint temp_r10_8 = ctx.R10;
                    uint temp_r1_115 = ctx.R1;
                    uint temp_r3_66 = temp_r10_8 - temp_r1_115;
                    ctx.N = (temp_r3_66 & 2147483648u) != 0u;
                    ctx.V = (((temp_r10_8 ^ temp_r1_115) & (temp_r10_8 ^ temp_r3_66)) & 2147483648u) != 0u;
                    // j >= inner count ends the row.
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            // Row tail. It stores i+1 and stops once it reaches the outer count.
            L7:
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 56, 2600770308u);
                AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R2);
                ctx.R3 = Loads.Word(ctx.R13 + 16, 3657488896u);
                uint temp_r2_36 = ctx.R2;
                uint temp_r3_71 = ctx.R3;
                uint temp_r0_70 = temp_r2_36 - temp_r3_71;
                ctx.N = (temp_r0_70 & 2147483648u) != 0u;
                ctx.V = (((temp_r2_36 ^ temp_r3_71) & (temp_r2_36 ^ temp_r0_70)) & 2147483648u) != 0u;
                if (ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        // Phase three runs only when the byte switch at sp+28 is nonzero.
        L8:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The switch was stored as a full word after masking it to its low byte. Testing the
            // whole word for zero therefore tests only that byte.
            ctx.R4 = Loads.Word(ctx.R13 + 28, 3489714176u);
            uint temp_r4_27 = ctx.R4;
            uint temp_r4_300 = temp_r4_27 - 0u;
            ctx.N = (temp_r4_300 & 2147483648u) != 0u;
            ctx.Z = temp_r4_300 == 0u;
            ctx.C = temp_r4_27 >= 0u;
            ctx.V = (((temp_r4_27 ^ 0u) & (temp_r4_27 ^ temp_r4_300)) & 2147483648u) != 0u;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L15;
            }
            // Phase three. Each cell may merge with one randomly chosen neighbour: the two
            // bounding boxes are joined and every tile of the joined box is carved.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
            ctx.R5 = 0u;
            // i restarts at 0 for phase three.
            AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R5);
            ctx.R6 = Loads.Word(ctx.R13 + 16, 3674266368u);
            uint temp_r5_301 = ctx.R5;
            uint temp_r6_302 = ctx.R6;
            uint temp_r0_303 = temp_r5_301 - temp_r6_302;
            ctx.N = (temp_r0_303 & 2147483648u) != 0u;
            ctx.Z = temp_r0_303 == 0u;
            ctx.C = temp_r5_301 >= temp_r6_302;
            ctx.V = (((temp_r5_301 ^ temp_r6_302) & (temp_r5_301 ^ temp_r0_303)) & 2147483648u) != 0u;
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // With no rows, phase three jumps straight to the epilogue.
                goto L15;
            }
            while (true)
            {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R7 = 0u;
                // R10 is callee-saved, so j survives DungeonRandInt. The carving paths reuse R10,
                // which is why they rely on the copy at sp+60.
                ctx.R10 = ctx.R7;
                ctx.R0 = Loads.Word(ctx.R13 + 32, 2416873486u);
                ctx.R0 = ctx.R0 + 1;
                AGBModern.Memory.Write32(ctx.R13 + 56, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 20, 3674266368u);
                uint temp_r10_304 = ctx.R10;
                uint temp_r1_305 = ctx.R1;
                uint temp_r3_306 = temp_r10_304 - temp_r1_305;
                ctx.N = (temp_r3_306 & 2147483648u) != 0u;
                ctx.C = temp_r10_304 >= temp_r1_305;
                ctx.V = (((temp_r10_304 ^ temp_r1_305) & (temp_r10_304 ^ temp_r3_306)) & 2147483648u) != 0u;
                if (ctx.N != ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // An empty row goes to the row tail, which still advances i.
                    goto L14;
                }
                while (true)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // DungeonRandInt(100) is drawn for every cell before any eligibility check,
                    // and only a result of 4 or less goes on. For results in 0..99 that is 5
                    // chances in 100.
                    uint temp_r0_307 = 100u;
                    ctx.N = (temp_r0_307 & 2147483648u) != 0u;
                    ctx.Z = temp_r0_307 == 0u;
                    ctx.R0 = temp_r0_307;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134536179u;
                    Funcs.DungeonRandInt(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536178u))
                    {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R2 = ctx.R10;
                    ctx.R2 = ctx.R2 + 1;
                    // j+1 is parked at sp+60 because the carving paths overwrite R10.
                    AGBModern.Memory.Write32(ctx.R13 + 60, ctx.R2);
                    uint temp_r0_308 = ctx.R0;
                    uint temp_r0_309 = temp_r0_308 - 4u;
                    ctx.N = (temp_r0_309 & 2147483648u) != 0u;
                    ctx.Z = temp_r0_309 == 0u;
                    ctx.V = (((temp_r0_308 ^ 4u) & (temp_r0_308 ^ temp_r0_309)) & 2147483648u) != 0u;
                    // Z || N != V is signed <=, so results 0..4 go on and 5..99 skip the cell.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 3, 2, 3);
                    // R4 = grid + i*480 + j*32. The factors j*32 (sp+68) and i*16 (sp+64) are
                    // saved so the cell address can be rebuilt after carving overwrites R4.
                    ctx.R3 = ctx.R10;
                    ctx.R1 = ctx.R3 << 5;
                    ctx.R4 = Loads.Word(ctx.R13 + 32, 454040336u);
                    ctx.R2 = ctx.R4 << 4;
                    ctx.R0 = ctx.R2 - ctx.R4;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R5 = Loads.Word(ctx.R13 + 12, 403445772u);
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R4 = ctx.R1 + ctx.R0;
                    // A cell is eligible only if byte 8 is zero, byte 11 nonzero, byte 18 zero,
                    // byte 9 zero and byte 10 nonzero. The chosen neighbour must pass the same
                    // five tests. Phase two sets byte 11 on every cell it links.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 8, 2450559504u);
                    AGBModern.Memory.Write32(ctx.R13 + 68, ctx.R1);
                    AGBModern.Memory.Write32(ctx.R13 + 64, ctx.R2);
                    uint temp_r0_310 = ctx.R0;
                    ctx.Z = temp_r0_310 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Byte 11 must be nonzero. A cell absorbed earlier in this phase has had byte
                    // 11 cleared, so it fails here.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 11, 3506491648u);
                    uint temp_r0_311 = ctx.R0;
                    ctx.Z = temp_r0_311 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A nonzero byte 18 marks a cell already merged in this phase, whether it kept
                    // the box or was absorbed.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 18, 3489714176u);
                    uint temp_r0_312 = ctx.R0;
                    ctx.Z = temp_r0_312 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 9, 3489714176u);
                    uint temp_r0_313 = ctx.R0;
                    ctx.Z = temp_r0_313 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 10, 3506491648u);
                    uint temp_r0_314 = ctx.R0;
                    uint temp_r0_315 = temp_r0_314 - 0u;
                    ctx.Z = temp_r0_315 == 0u;
                    ctx.C = temp_r0_314 >= 0u;
                    ctx.V = (((temp_r0_314 ^ 0u) & (temp_r0_314 ^ temp_r0_315)) & 2147483648u) != 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    // The direction comes from DungeonRandInt(4): 0 → cell i-1, 1 → cell j-1, 2 →
                    // cell i+1, 3 → cell j+1; any other value skips. This draw happens only after
                    // the current cell passes its checks, so reordering those checks changes the
                    // random stream.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint temp_r0_316 = 4u;
                    ctx.N = (temp_r0_316 & 2147483648u) != 0u;
                    ctx.Z = temp_r0_316 == 0u;
                    ctx.R0 = temp_r0_316;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134536259u;
                    Funcs.DungeonRandInt(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536258u))
                    {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R0 == 1 selects the j-1 neighbour.
                    uint temp_r0_317 = ctx.R0 - 1u;
                    ctx.Z = temp_r0_317 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L10;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_318 = ctx.R0;
                    uint temp_r0_319 = temp_r0_318 - 1u;
                    ctx.N = (temp_r0_319 & 2147483648u) != 0u;
                    ctx.Z = temp_r0_319 == 0u;
                    ctx.V = (((temp_r0_318 ^ 1u) & (temp_r0_318 ^ temp_r0_319)) & 2147483648u) != 0u;
                    // !Z && N == V means R0 > 1, which goes on to test for 2 and 3. Otherwise R0
                    // <= 0: exactly 0 selects the i-1 neighbour, and a negative value skips the
                    // cell.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint temp_r0_320 = ctx.R0;
                        ctx.Z = temp_r0_320 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L9;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R0 == 2 selects the i+1 neighbour.
                    uint temp_r0_321 = ctx.R0 - 2u;
                    ctx.Z = temp_r0_321 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L11;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R0 == 3 selects the j+1 neighbour. Any other value skips the cell.
                    uint temp_r0_322 = ctx.R0 - 3u;
                    ctx.Z = temp_r0_322 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L12;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                L9:
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Direction 0 needs i > 0.
                    ctx.R6 = Loads.Word(ctx.R13 + 32, 3691043840u);
                    uint temp_r6_323 = ctx.R6;
                    uint temp_r0_324 = temp_r6_323 - 0u;
                    ctx.N = (temp_r0_324 & 2147483648u) != 0u;
                    ctx.Z = temp_r0_324 == 0u;
                    ctx.V = (((temp_r6_323 ^ 0u) & (temp_r6_323 ^ temp_r0_324)) & 2147483648u) != 0u;
                    // i > 0 passes. For i = 0 there is no row i-1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The neighbour is the cell 480 bytes back, at i-1.
                    ctx.R7 = 4294966816u;
                    ctx.R2 = ctx.R4 + ctx.R7;
                    // The neighbour's tests run in the order 11, 8, 10, 9, 18, unlike the current
                    // cell's 8, 11, 18, 9, 10. No draw sits between them, so their order changes
                    // only timing.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 11, 3506491648u);
                    uint temp_r0_325 = ctx.R0;
                    ctx.Z = temp_r0_325 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 8, 3489714176u);
                    uint temp_r0_326 = ctx.R0;
                    ctx.Z = temp_r0_326 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 10, 3506491648u);
                    uint temp_r0_327 = ctx.R0;
                    ctx.Z = temp_r0_327 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 9, 3489714176u);
                    uint temp_r0_328 = ctx.R0;
                    ctx.Z = temp_r0_328 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 18, 3489714176u);
                    uint temp_r0_329 = ctx.R0;
                    ctx.Z = temp_r0_329 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 0, 3, 3, 3);
                    // The joined box runs from the neighbour's halfword 0 to the current halfword
                    // 4 on the first axis. On the second axis it runs from the smaller halfword 2
                    // to the larger halfword 6. Values are compared as signed, but the kept value
                    // is the raw halfword, sign-extended afterwards.
                    ctx.R1 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 2288224355u);
                    // sp+40 takes the neighbour's halfword 0 as the first-axis start, because cell
                    // i-1 lies on the low side of the halfword 0/4 axis.
                    AGBModern.Memory.Write32(ctx.R13 + 40, ctx.R0);
                    // R3 holds the current halfword 2 unextended and R1 the same value
                    // sign-extended. Only R1 takes part in the compare.
                    ctx.R3 = Loads.Halfword(ctx.R4 + 2, 1600216929u);
                    ctx.R5 = 2u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 637675010u);
                    // R5 is the neighbour's raw halfword 2, and R0 is its signed form.
                    ctx.R5 = Loads.Halfword(ctx.R2 + 2, 1603297168u);
                    ctx.R6 = 2u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 3707821312u);
                    uint temp_r1_330 = ctx.R1;
                    uint temp_r0_331 = ctx.R0;
                    uint temp_r1_332 = temp_r1_330 - temp_r0_331;
                    ctx.N = (temp_r1_332 & 2147483648u) != 0u;
                    ctx.Z = temp_r1_332 == 0u;
                    ctx.V = (((temp_r1_330 ^ temp_r0_331) & (temp_r1_330 ^ temp_r1_332)) & 2147483648u) != 0u;
                    // Z || N != V is signed <=. If the current halfword 2 is not above the
                    // neighbour's, R3 keeps it; otherwise R3 takes the neighbour's. For 4 and 6,
                    // R3 stays 4; for 7 and 6, it becomes 6.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = ctx.R5;
                    }
                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 0, 4, 1, 4);
                    // Shifting left 16 and then arithmetically right 16 sign-extends the halfword;
                    // 0xFFFE becomes -2.
                    ctx.R0 = ctx.R3 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    // R9 is the second-axis start of the joined box.
                    ctx.R9 = ctx.R0;
                    ctx.R0 = 4u;
                    ctx.R7 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 2296613091u);
                    // R10 is the first-axis end. It is the current cell's halfword 4, since the
                    // current cell lies on the high side.
                    ctx.R10 = ctx.R7;
                    ctx.R3 = Loads.Halfword(ctx.R4 + 6, 1600216929u);
                    ctx.R5 = 6u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 637937158u);
                    ctx.R5 = Loads.Halfword(ctx.R2 + 6, 1603297168u);
                    ctx.R6 = 6u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 3657488896u);
                    uint temp_r1_333 = ctx.R1;
                    uint temp_r0_334 = ctx.R0;
                    uint temp_r1_335 = temp_r1_333 - temp_r0_334;
                    ctx.N = (temp_r1_335 & 2147483648u) != 0u;
                    ctx.V = (((temp_r1_333 ^ temp_r0_334) & (temp_r1_333 ^ temp_r1_335)) & 2147483648u) != 0u;
                    // N == V means the current halfword 6 is at least the neighbour's, so R3 keeps
                    // it; otherwise it takes the neighbour's. For 9 and 12 the result is 12.
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint temp_r5_336 = ctx.R5;
                        uint temp_r3_337 = temp_r5_336 + 0u;
                        ctx.V = (((temp_r5_336 ^ temp_r3_337) & (0u ^ temp_r3_337)) & 2147483648u) != 0u;
                        ctx.R3 = temp_r3_337;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 3, 0, 2);
                    ctx.R0 = ctx.R3 << 16;
                    uint temp_r7_338 = (uint)((int)ctx.R0 >> 16);
                    ctx.C = (ctx.R0 & 32768u) != 0u;
                    // R7 is the second-axis end of the joined box.
                    ctx.R7 = temp_r7_338;
                    ctx.R1 = 0u;
                    // GetTile is called at the current cell's corner (halfword 0, halfword 2).
                    // Byte 9 of that tile is read once, before carving, and written into every
                    // carved tile.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                    uint temp_r2_339 = 2u;
                    ctx.N = (temp_r2_339 & 2147483648u) != 0u;
                    ctx.Z = temp_r2_339 == 0u;
                    ctx.R2 = temp_r2_339;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4231658553u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134536411u;
                    Funcs.GetTile(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536410u))
                    {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9, 2634718474u);
                    // R8 keeps the corner tile's byte 9 for every carved tile. It is callee-saved,
                    // so the GetTileMut calls leave it intact.
                    ctx.R8 = ctx.R0;
                    // The first-axis loop is entered only when start < end, and the inner loop is
                    // checked the same way, so an empty range carves nothing.
                    ctx.R5 = Loads.Word(ctx.R13 + 40, 3659061784u);
                    uint temp_r5_340 = ctx.R5;
                    uint temp_r10_341 = ctx.R10;
                    uint temp_r0_342 = temp_r5_340 - temp_r10_341;
                    ctx.N = (temp_r0_342 & 2147483648u) != 0u;
                    ctx.V = (((temp_r5_340 ^ temp_r10_341) & (temp_r5_340 ^ temp_r0_342)) & 2147483648u) != 0u;
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        while (true)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R4 = ctx.R9;
                            // R6 holds the next first-axis value across the inner loop's calls. R5
                            // is moved to it once the inner loop ends.
                            ctx.R6 = ctx.R5 + 1;
                            uint temp_r9_343 = ctx.R9;
                            uint temp_r7_344 = ctx.R7;
                            uint temp_r0_345 = temp_r9_343 - temp_r7_344;
                            ctx.N = (temp_r0_345 & 2147483648u) != 0u;
                            ctx.V = (((temp_r9_343 ^ temp_r7_344) & (temp_r9_343 ^ temp_r0_345)) & 2147483648u) != 0u;
                            // An empty second-axis range skips the inner loop but still advances
                            // the first axis.
                            if (ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                // 65532 is 0xFFFC. It is parked at sp+84 every pass because R3 is
                                // not preserved across the GetTileMut call.
                                ctx.R0 = 65532u;
                                ctx.R3 = ctx.R0;
                                while (true)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                    {
                                        LibRecomp.Recomp.HandleEvents(ctx);
                                    }
                                    // GetTileMut gets R0 = the first-axis coordinate and R1 = the
                                    // second-axis coordinate, the same order GetTile got halfwords
                                    // 0 and 2.
                                    ctx.R0 = ctx.R5;
                                    uint temp_r4_346 = ctx.R4;
                                    uint temp_r1_347 = temp_r4_346 + 0u;
                                    ctx.N = (temp_r1_347 & 2147483648u) != 0u;
                                    ctx.Z = temp_r1_347 == 0u;
                                    ctx.C = temp_r1_347 < temp_r4_346;
                                    ctx.V = (((temp_r4_346 ^ temp_r1_347) & (0u ^ temp_r1_347)) & 2147483648u) != 0u;
                                    ctx.R1 = temp_r1_347;
                                    AGBModern.Memory.Write32(ctx.R13 + 84, ctx.R3);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134536443u;
                                    Funcs.GetTileMut(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536442u))
                                    {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
                                    // Only the low two bits of the tile halfword are replaced,
                                    // with 01; 0x0013 becomes 0x0011, and all other bits stay.
                                    ctx.R1 = Loads.Halfword(ctx.R0, 1075396633u);
                                    ctx.R3 = Loads.Word(ctx.R13 + 84, 570499585u);
                                    ctx.R1 = ctx.R1 & ctx.R3;
                                    ctx.R2 = 1u;
                                    ctx.R1 = ctx.R1 | ctx.R2;
                                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                    ctx.R1 = ctx.R8;
                                    AGBModern.Memory.Write8(ctx.R0 + 9, (byte)ctx.R1);
                                    // Both carving loops are half-open, so the end coordinate
                                    // itself is not carved.
                                    ctx.R4 = ctx.R4 + 1;
                                    uint temp_r4_348 = ctx.R4;
                                    uint temp_r7_349 = ctx.R7;
                                    uint temp_r0_350 = temp_r4_348 - temp_r7_349;
                                    ctx.N = (temp_r0_350 & 2147483648u) != 0u;
                                    ctx.V = (((temp_r4_348 ^ temp_r7_349) & (temp_r4_348 ^ temp_r0_350)) & 2147483648u) != 0u;
                                    if (ctx.N == ctx.V)
                                    {
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // R5 takes the next first-axis value, and the loop stops once it
                            // reaches R10.
                            ctx.R5 = ctx.R6;
                            uint temp_r5_351 = ctx.R5;
                            uint temp_r10_352 = ctx.R10;
                            uint temp_r0_353 = temp_r5_351 - temp_r10_352;
                            ctx.N = (temp_r0_353 & 2147483648u) != 0u;
                            ctx.V = (((temp_r5_351 ^ temp_r10_352) & (temp_r5_351 ^ temp_r0_353)) & 2147483648u) != 0u;
                            if (ctx.N == ctx.V)
                            {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // The current cell is rebuilt as (i*16 - i)*32 + grid + j*32, and the cell 480
                    // bytes before it receives the joined box. Example: current (10, 4, 15, 9) and
                    // neighbour (3, 6, 8, 12) become (3, 4, 15, 12) on the neighbour, after
                    // carving 12*8 = 96 tiles. The lower-index cell keeps the box; the current
                    // cell gets byte 11 cleared and byte 17 set. Both get byte 18, so neither
                    // passes the byte-18 test again in this phase.
                    AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 5, 9, 5, 5);
                    ctx.R2 = Loads.Word(ctx.R13 + 64, 449845968u);
                    ctx.R3 = Loads.Word(ctx.R13 + 32, 20971840u);
                    ctx.R0 = ctx.R2 - ctx.R3;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R4 = Loads.Word(ctx.R13 + 12, 2635177233u);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R5 = Loads.Word(ctx.R13 + 68, 1309167112u);
                    ctx.R0 = ctx.R5 + ctx.R0;
                    ctx.R6 = 4294966816u;
                    // R3 = current - 480 is cell i-1, which receives the joined box.
                    ctx.R3 = ctx.R0 + ctx.R6;
                    // Thumb has no sp-relative halfword load, so sp is copied into R1 first.
                    ctx.R1 = ctx.R13;
                    // The halfword load of sp+40 takes the low half of the word stored there,
                    // which is the neighbour's halfword 0.
                    ctx.R1 = Loads.Halfword(ctx.R1 + 40, 1179797074u);
                    AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R1);
                    ctx.R2 = ctx.R10;
                    // Write16 keeps the low 16 bits, so each sign-extended coordinate goes back as
                    // the same halfword. Halfword 4 gets R10, halfword 2 gets R9 and halfword 6
                    // gets R7.
                    AGBModern.Memory.Write16(ctx.R3 + 4, (ushort)ctx.R2);
                    ctx.R4 = ctx.R9;
                    AGBModern.Memory.Write16(ctx.R3 + 2, (ushort)ctx.R4);
                    AGBModern.Memory.Write16(ctx.R3 + 6, (ushort)ctx.R7);
                    ctx.R5 = 1u;
                    AGBModern.Memory.Write8(ctx.R0 + 18, (byte)ctx.R5);
                    AGBModern.Memory.Write8(ctx.R3 + 18, (byte)ctx.R5);
                    ctx.R6 = 0u;
                    AGBModern.Memory.Write8(ctx.R0 + 11, (byte)ctx.R6);
                    AGBModern.Memory.Write8(ctx.R0 + 17, (byte)ctx.R5);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                // Direction 1 needs j > 0. Its neighbour is the cell 32 bytes back, at j-1.
                L10:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R7 = ctx.R10;
                    uint temp_r7_354 = ctx.R7;
                    uint temp_r0_355 = temp_r7_354 - 0u;
                    ctx.N = (temp_r0_355 & 2147483648u) != 0u;
                    ctx.Z = temp_r0_355 == 0u;
                    ctx.V = (((temp_r7_354 ^ 0u) & (temp_r7_354 ^ temp_r0_355)) & 2147483648u) != 0u;
                    // j > 0 passes. For j = 0 there is no cell j-1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = ctx.R4;
                    // R2 = R4 - 32 is cell j-1.
                    ctx.R2 = ctx.R2 - 32;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 11, 3506491648u);
                    uint temp_r0_356 = ctx.R0;
                    ctx.Z = temp_r0_356 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 8, 3489714176u);
                    uint temp_r0_357 = ctx.R0;
                    ctx.Z = temp_r0_357 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 10, 3506491648u);
                    uint temp_r0_358 = ctx.R0;
                    ctx.Z = temp_r0_358 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 9, 3489714176u);
                    uint temp_r0_359 = ctx.R0;
                    ctx.Z = temp_r0_359 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 18, 3489714176u);
                    uint temp_r0_360 = ctx.R0;
                    ctx.Z = temp_r0_360 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    // The joined box runs from the smaller halfword 0 to the larger halfword 4 on
                    // the first axis, and from the neighbour's halfword 2 to the current halfword
                    // 6 on the second.
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 0, 3, 1, 3);
                    ctx.R3 = Loads.Halfword(ctx.R4, 1579245089u);
                    ctx.R0 = 0u;
                    // R3 (raw) and R1 (signed) are the current halfword 0; R5 and R0 are the
                    // neighbour's. Z || N != V keeps R3 when the current value is not larger, so
                    // R3 ends as the smaller.
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 637543936u);
                    ctx.R5 = Loads.Halfword(ctx.R2, 1603297168u);
                    ctx.R6 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 3707821312u);
                    uint temp_r1_361 = ctx.R1;
                    uint temp_r0_362 = ctx.R0;
                    uint temp_r1_363 = temp_r1_361 - temp_r0_362;
                    ctx.N = (temp_r1_363 & 2147483648u) != 0u;
                    ctx.Z = temp_r1_363 == 0u;
                    ctx.V = (((temp_r1_361 ^ temp_r0_362) & (temp_r1_361 ^ temp_r1_363)) & 2147483648u) != 0u;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = ctx.R5;
                    }
                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 1, 5, 1, 4);
                    ctx.R0 = ctx.R3 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    // sp+44 is this direction's first-axis start.
                    AGBModern.Memory.Write32(ctx.R13 + 44, ctx.R0);
                    ctx.R0 = 2u;
                    ctx.R7 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 2292418723u);
                    // R10 is the second-axis start. It is the neighbour's halfword 2, since cell
                    // j-1 lies on the low side of the halfword 2/6 axis.
                    ctx.R10 = ctx.R7;
                    ctx.R3 = Loads.Halfword(ctx.R4 + 4, 1600216929u);
                    ctx.R5 = 4u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 637806084u);
                    ctx.R5 = Loads.Halfword(ctx.R2 + 4, 1603297168u);
                    ctx.R6 = 4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 3657488896u);
                    uint temp_r1_364 = ctx.R1;
                    uint temp_r0_365 = ctx.R0;
                    uint temp_r1_366 = temp_r1_364 - temp_r0_365;
                    ctx.N = (temp_r1_366 & 2147483648u) != 0u;
                    ctx.V = (((temp_r1_364 ^ temp_r0_365) & (temp_r1_364 ^ temp_r1_366)) & 2147483648u) != 0u;
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint temp_r5_367 = ctx.R5;
                        uint temp_r3_368 = temp_r5_367 + 0u;
                        ctx.V = (((temp_r5_367 ^ temp_r3_368) & (0u ^ temp_r3_368)) & 2147483648u) != 0u;
                        ctx.R3 = temp_r3_368;
                    }
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 4, 0, 3);
                    ctx.R0 = ctx.R3 << 16;
                    uint temp_r0_369 = (uint)((int)ctx.R0 >> 16);
                    ctx.C = (ctx.R0 & 32768u) != 0u;
                    ctx.R0 = temp_r0_369;
                    // Here R8 is the first-axis end and the tile byte goes into R9. In direction 0
                    // the roles were different: R8 held the byte and R10 the end.
                    ctx.R8 = ctx.R0;
                    ctx.R0 = 6u;
                    // R7 is the second-axis end, the current cell's halfword 6.
                    ctx.R7 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1583373920u);
                    ctx.R1 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                    uint temp_r2_370 = 2u;
                    ctx.N = (temp_r2_370 & 2147483648u) != 0u;
                    ctx.Z = temp_r2_370 == 0u;
                    ctx.R2 = temp_r2_370;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4223794113u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134536651u;
                    Funcs.GetTile(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536650u))
                    {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9, 2634784011u);
                    // R9 carries the corner tile's byte 9 into the carving loops.
                    ctx.R9 = ctx.R0;
                    ctx.R5 = Loads.Word(ctx.R13 + 44, 3659061784u);
                    uint temp_r5_371 = ctx.R5;
                    uint temp_r8_372 = ctx.R8;
                    uint temp_r0_373 = temp_r5_371 - temp_r8_372;
                    ctx.N = (temp_r0_373 & 2147483648u) != 0u;
                    ctx.V = (((temp_r5_371 ^ temp_r8_372) & (temp_r5_371 ^ temp_r0_373)) & 2147483648u) != 0u;
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        while (true)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            // R4 restarts at the second-axis start in R10 on every first-axis
                            // step.
                            ctx.R4 = ctx.R10;
                            ctx.R6 = ctx.R5 + 1;
                            uint temp_r10_374 = ctx.R10;
                            uint temp_r7_375 = ctx.R7;
                            uint temp_r0_376 = temp_r10_374 - temp_r7_375;
                            ctx.N = (temp_r0_376 & 2147483648u) != 0u;
                            ctx.V = (((temp_r10_374 ^ temp_r7_375) & (temp_r10_374 ^ temp_r0_376)) & 2147483648u) != 0u;
                            if (ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R0 = 65532u;
                                ctx.R3 = ctx.R0;
                                while (true)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                    {
                                        LibRecomp.Recomp.HandleEvents(ctx);
                                    }
                                    ctx.R0 = ctx.R5;
                                    uint temp_r4_377 = ctx.R4;
                                    uint temp_r1_378 = temp_r4_377 + 0u;
                                    ctx.N = (temp_r1_378 & 2147483648u) != 0u;
                                    ctx.Z = temp_r1_378 == 0u;
                                    ctx.C = temp_r1_378 < temp_r4_377;
                                    ctx.V = (((temp_r4_377 ^ temp_r1_378) & (0u ^ temp_r1_378)) & 2147483648u) != 0u;
                                    ctx.R1 = temp_r1_378;
                                    AGBModern.Memory.Write32(ctx.R13 + 84, ctx.R3);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134536683u;
                                    Funcs.GetTileMut(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536682u))
                                    {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
                                    ctx.R1 = Loads.Halfword(ctx.R0, 1075396633u);
                                    ctx.R3 = Loads.Word(ctx.R13 + 84, 570499585u);
                                    ctx.R1 = ctx.R1 & ctx.R3;
                                    ctx.R2 = 1u;
                                    ctx.R1 = ctx.R1 | ctx.R2;
                                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                    ctx.R1 = ctx.R9;
                                    AGBModern.Memory.Write8(ctx.R0 + 9, (byte)ctx.R1);
                                    ctx.R4 = ctx.R4 + 1;
                                    uint temp_r4_379 = ctx.R4;
                                    uint temp_r7_380 = ctx.R7;
                                    uint temp_r0_381 = temp_r4_379 - temp_r7_380;
                                    ctx.N = (temp_r0_381 & 2147483648u) != 0u;
                                    ctx.V = (((temp_r4_379 ^ temp_r7_380) & (temp_r4_379 ^ temp_r0_381)) & 2147483648u) != 0u;
                                    if (ctx.N == ctx.V)
                                    {
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = ctx.R6;
                            uint temp_r5_382 = ctx.R5;
                            uint temp_r8_383 = ctx.R8;
                            uint temp_r0_384 = temp_r5_382 - temp_r8_383;
                            ctx.N = (temp_r0_384 & 2147483648u) != 0u;
                            ctx.V = (((temp_r5_382 ^ temp_r8_383) & (temp_r5_382 ^ temp_r0_384)) & 2147483648u) != 0u;
                            if (ctx.N == ctx.V)
                            {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // As in direction 0, the lower-index cell (j-1) receives the box, and the
                    // current cell is the one absorbed.
                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 4, 8, 5, 4);
                    ctx.R2 = Loads.Word(ctx.R13 + 64, 449845968u);
                    ctx.R3 = Loads.Word(ctx.R13 + 32, 20971840u);
                    ctx.R0 = ctx.R2 - ctx.R3;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R4 = Loads.Word(ctx.R13 + 12, 2635177233u);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R5 = Loads.Word(ctx.R13 + 68, 469965827u);
                    ctx.R0 = ctx.R5 + ctx.R0;
                    ctx.R3 = ctx.R0;
                    // R3 = current - 32 is cell j-1, which receives the box.
                    ctx.R3 = ctx.R3 - 32;
                    ctx.R6 = ctx.R13;
                    ctx.R6 = Loads.Halfword(ctx.R6 + 44, 1178682945u);
                    AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R6);
                    ctx.R1 = ctx.R8;
                    // Halfword 4 gets R8, halfword 2 gets R10 and halfword 6 gets R7.
                    AGBModern.Memory.Write16(ctx.R3 + 4, (ushort)ctx.R1);
                    ctx.R2 = ctx.R10;
                    AGBModern.Memory.Write16(ctx.R3 + 2, (ushort)ctx.R2);
                    AGBModern.Memory.Write16(ctx.R3 + 6, (ushort)ctx.R7);
                    ctx.R4 = 1u;
                    AGBModern.Memory.Write8(ctx.R0 + 18, (byte)ctx.R4);
                    AGBModern.Memory.Write8(ctx.R3 + 18, (byte)ctx.R4);
                    ctx.R5 = 0u;
                    AGBModern.Memory.Write8(ctx.R0 + 11, (byte)ctx.R5);
                    AGBModern.Memory.Write8(ctx.R0 + 17, (byte)ctx.R4);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                // Direction 2 needs i <= outer count - 2, so that row i+1 exists. With an outer
                // count of 5, i may be at most 3.
                L11:
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R13 + 16, 2651364872u);
                    ctx.R0 = ctx.R0 - 2;
                    ctx.R6 = Loads.Word(ctx.R13 + 32, 3707821312u);
                    uint temp_r6_385 = ctx.R6;
                    uint temp_r0_386 = ctx.R0;
                    uint temp_r1_387 = temp_r6_385 - temp_r0_386;
                    ctx.N = (temp_r1_387 & 2147483648u) != 0u;
                    ctx.Z = temp_r1_387 == 0u;
                    ctx.V = (((temp_r6_385 ^ temp_r0_386) & (temp_r6_385 ^ temp_r1_387)) & 2147483648u) != 0u;
                    // Z || N != V is signed <=, so i <= count - 2 passes and anything larger
                    // skips.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    // The neighbour is 480 bytes ahead, at i+1.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // 480 is built as 240<<1 because a Thumb move immediate holds only 0..255.
                    ctx.R7 = 240u;
                    ctx.R7 = ctx.R7 << 1;
                    // R2 = R4 + 480 is cell i+1.
                    ctx.R2 = ctx.R4 + ctx.R7;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 11, 3506491648u);
                    uint temp_r0_388 = ctx.R0;
                    ctx.Z = temp_r0_388 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 8, 3489714176u);
                    uint temp_r0_389 = ctx.R0;
                    ctx.Z = temp_r0_389 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 10, 3506491648u);
                    uint temp_r0_390 = ctx.R0;
                    ctx.Z = temp_r0_390 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 9, 3489714176u);
                    uint temp_r0_391 = ctx.R0;
                    ctx.Z = temp_r0_391 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 18, 3489714176u);
                    uint temp_r0_392 = ctx.R0;
                    ctx.Z = temp_r0_392 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    // The joined box runs from the current halfword 0 to the neighbour's halfword
                    // 4 on the first axis, and from the smaller halfword 2 to the larger halfword
                    // 6 on the second.
                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 0, 3, 3, 3);
                    ctx.R1 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 2287175763u);
                    // sp+48 is the current halfword 0, the first-axis start, since the current
                    // cell lies on the low side.
                    AGBModern.Memory.Write32(ctx.R13 + 48, ctx.R0);
                    ctx.R3 = Loads.Halfword(ctx.R2 + 2, 1599168337u);
                    ctx.R5 = 2u;
                    // R3 (raw) and R1 (signed) are the neighbour's halfword 2; R5 and R0 are the
                    // current cell's. The pick keeps the smaller.
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 637675010u);
                    ctx.R5 = Loads.Halfword(ctx.R4 + 2, 1604345760u);
                    ctx.R6 = 2u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 3707821312u);
                    uint temp_r1_393 = ctx.R1;
                    uint temp_r0_394 = ctx.R0;
                    uint temp_r1_395 = temp_r1_393 - temp_r0_394;
                    ctx.N = (temp_r1_395 & 2147483648u) != 0u;
                    ctx.Z = temp_r1_395 == 0u;
                    ctx.V = (((temp_r1_393 ^ temp_r0_394) & (temp_r1_393 ^ temp_r1_395)) & 2147483648u) != 0u;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = ctx.R5;
                    }
                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 0, 4, 1, 4);
                    ctx.R0 = ctx.R3 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    ctx.R9 = ctx.R0;
                    ctx.R0 = 4u;
                    ctx.R7 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 2295564499u);
                    // R10 is the first-axis end, the neighbour's halfword 4.
                    ctx.R10 = ctx.R7;
                    ctx.R3 = Loads.Halfword(ctx.R2 + 6, 1599168337u);
                    ctx.R5 = 6u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 637937158u);
                    // R2 is overwritten with the current raw halfword 6, so the pointer to cell
                    // i+1 is gone from here on. The final writes find that cell again as the
                    // current cell plus 480.
                    ctx.R2 = Loads.Halfword(ctx.R4 + 6, 1604345760u);
                    ctx.R6 = 6u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 3657488896u);
                    uint temp_r1_396 = ctx.R1;
                    uint temp_r0_397 = ctx.R0;
                    uint temp_r1_398 = temp_r1_396 - temp_r0_397;
                    ctx.N = (temp_r1_398 & 2147483648u) != 0u;
                    ctx.V = (((temp_r1_396 ^ temp_r0_397) & (temp_r1_396 ^ temp_r1_398)) & 2147483648u) != 0u;
                    // This pick keeps the larger halfword 6.
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint temp_r2_399 = ctx.R2;
                        uint temp_r3_400 = temp_r2_399 + 0u;
                        ctx.V = (((temp_r2_399 ^ temp_r3_400) & (0u ^ temp_r3_400)) & 2147483648u) != 0u;
                        ctx.R3 = temp_r3_400;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 1);
                    ctx.R0 = ctx.R3 << 16;
                    uint temp_r7_401 = (uint)((int)ctx.R0 >> 16);
                    ctx.C = (ctx.R0 & 32768u) != 0u;
                    ctx.R7 = temp_r7_401;
                    uint temp_r0_402 = 2u;
                    ctx.N = (temp_r0_402 & 2147483648u) != 0u;
                    ctx.Z = temp_r0_402 == 0u;
                    ctx.R0 = temp_r0_402;
                    // GetTile gets the current halfword 0 from sp+48 and the current halfword 2,
                    // the same corner as in the other directions.
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 4160485371u);
                    ctx.R0 = Loads.Word(ctx.R13 + 48, 4215929673u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134536891u;
                    Funcs.GetTile(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536890u))
                    {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9, 2634849548u);
                    ctx.R8 = ctx.R0;
                    ctx.R5 = Loads.Word(ctx.R13 + 48, 3659061784u);
                    uint temp_r5_403 = ctx.R5;
                    uint temp_r10_404 = ctx.R10;
                    uint temp_r0_405 = temp_r5_403 - temp_r10_404;
                    ctx.N = (temp_r0_405 & 2147483648u) != 0u;
                    ctx.V = (((temp_r5_403 ^ temp_r10_404) & (temp_r5_403 ^ temp_r0_405)) & 2147483648u) != 0u;
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        while (true)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R4 = ctx.R9;
                            ctx.R6 = ctx.R5 + 1;
                            uint temp_r9_406 = ctx.R9;
                            uint temp_r7_407 = ctx.R7;
                            uint temp_r0_408 = temp_r9_406 - temp_r7_407;
                            ctx.N = (temp_r0_408 & 2147483648u) != 0u;
                            ctx.V = (((temp_r9_406 ^ temp_r7_407) & (temp_r9_406 ^ temp_r0_408)) & 2147483648u) != 0u;
                            if (ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R1 = 65532u;
                                ctx.R3 = ctx.R1;
                                while (true)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                    {
                                        LibRecomp.Recomp.HandleEvents(ctx);
                                    }
                                    ctx.R0 = ctx.R5;
                                    uint temp_r4_409 = ctx.R4;
                                    uint temp_r1_410 = temp_r4_409 + 0u;
                                    ctx.N = (temp_r1_410 & 2147483648u) != 0u;
                                    ctx.Z = temp_r1_410 == 0u;
                                    ctx.C = temp_r1_410 < temp_r4_409;
                                    ctx.V = (((temp_r4_409 ^ temp_r1_410) & (0u ^ temp_r1_410)) & 2147483648u) != 0u;
                                    ctx.R1 = temp_r1_410;
                                    AGBModern.Memory.Write32(ctx.R13 + 84, ctx.R3);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134536923u;
                                    Funcs.GetTileMut(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134536922u))
                                    {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
                                    ctx.R1 = Loads.Halfword(ctx.R0, 1075396633u);
                                    ctx.R3 = Loads.Word(ctx.R13 + 84, 570499585u);
                                    ctx.R1 = ctx.R1 & ctx.R3;
                                    ctx.R2 = 1u;
                                    ctx.R1 = ctx.R1 | ctx.R2;
                                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                    ctx.R2 = ctx.R8;
                                    AGBModern.Memory.Write8(ctx.R0 + 9, (byte)ctx.R2);
                                    ctx.R4 = ctx.R4 + 1;
                                    uint temp_r4_411 = ctx.R4;
                                    uint temp_r7_412 = ctx.R7;
                                    uint temp_r0_413 = temp_r4_411 - temp_r7_412;
                                    ctx.N = (temp_r0_413 & 2147483648u) != 0u;
                                    ctx.V = (((temp_r4_411 ^ temp_r7_412) & (temp_r4_411 ^ temp_r0_413)) & 2147483648u) != 0u;
                                    if (ctx.N == ctx.V)
                                    {
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = ctx.R6;
                            uint temp_r5_414 = ctx.R5;
                            uint temp_r10_415 = ctx.R10;
                            uint temp_r0_416 = temp_r5_414 - temp_r10_415;
                            ctx.N = (temp_r0_416 & 2147483648u) != 0u;
                            ctx.V = (((temp_r5_414 ^ temp_r10_415) & (temp_r5_414 ^ temp_r0_416)) & 2147483648u) != 0u;
                            if (ctx.N == ctx.V)
                            {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Here the current cell keeps the joined box. Cell i+1 is absorbed: it gets
                    // byte 11 cleared and byte 17 set. Across all four directions the lower-index
                    // cell of the pair keeps the box.
                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 4, 8, 5, 4);
                    ctx.R3 = Loads.Word(ctx.R13 + 64, 454564632u);
                    ctx.R4 = Loads.Word(ctx.R13 + 32, 20971840u);
                    ctx.R0 = ctx.R3 - ctx.R4;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R5 = Loads.Word(ctx.R13 + 12, 2651954705u);
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R6 = Loads.Word(ctx.R13 + 68, 1181304425u);
                    ctx.R0 = ctx.R6 + ctx.R0;
                    ctx.R1 = ctx.R13;
                    ctx.R1 = Loads.Halfword(ctx.R1 + 48, 1179797074u);
                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    ctx.R2 = ctx.R10;
                    AGBModern.Memory.Write16(ctx.R0 + 4, (ushort)ctx.R2);
                    ctx.R3 = ctx.R9;
                    AGBModern.Memory.Write16(ctx.R0 + 2, (ushort)ctx.R3);
                    AGBModern.Memory.Write16(ctx.R0 + 6, (ushort)ctx.R7);
                    ctx.R4 = 240u;
                    ctx.R4 = ctx.R4 << 1;
                    // R1 = current + 480 is cell i+1, the absorbed cell.
                    ctx.R1 = ctx.R0 + ctx.R4;
                    ctx.R5 = 1u;
                    AGBModern.Memory.Write8(ctx.R1 + 18, (byte)ctx.R5);
                    AGBModern.Memory.Write8(ctx.R0 + 18, (byte)ctx.R5);
                    ctx.R6 = 0u;
                    AGBModern.Memory.Write8(ctx.R1 + 11, (byte)ctx.R6);
                    AGBModern.Memory.Write8(ctx.R1 + 17, (byte)ctx.R5);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                // Direction 3 needs j <= inner count - 2, so that cell j+1 exists.
                L12:
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 1166165378u);
                    ctx.R0 = ctx.R0 - 2;
                    uint temp_r10_417 = ctx.R10;
                    uint temp_r0_418 = ctx.R0;
                    uint temp_r3_419 = temp_r10_417 - temp_r0_418;
                    ctx.N = (temp_r3_419 & 2147483648u) != 0u;
                    ctx.Z = temp_r3_419 == 0u;
                    ctx.V = (((temp_r10_417 ^ temp_r0_418) & (temp_r10_417 ^ temp_r3_419)) & 2147483648u) != 0u;
                    // !Z && N == V means j > count - 2, which skips. j <= count - 2 enters the
                    // block.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // The neighbour is 32 bytes ahead. It runs through the same five tests,
                        // with the branch senses arranged differently.
                        ctx.R3 = ctx.R4;
                        // R3 = R4 + 32 is cell j+1.
                        ctx.R3 = ctx.R3 + 32;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 11, 3496267876u);
                        uint temp_r0_420 = ctx.R0;
                        ctx.Z = temp_r0_420 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 8, 3512848737u);
                            uint temp_r0_421 = ctx.R0;
                            ctx.Z = temp_r0_421 == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 10, 3495874654u);
                                uint temp_r0_422 = ctx.R0;
                                ctx.Z = temp_r0_422 == 0u;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 9, 3512455515u);
                                    uint temp_r0_423 = ctx.R0;
                                    ctx.Z = temp_r0_423 == 0u;
                                    if (!ctx.Z)
                                    {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 18, 3512258904u);
                                        uint temp_r0_424 = ctx.R0;
                                        ctx.Z = temp_r0_424 == 0u;
                                        if (!ctx.Z)
                                        {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            // The joined box runs from the smaller halfword 0 to
                                            // the larger halfword 4 on the first axis, and from
                                            // the current halfword 2 to the neighbour's halfword 6
                                            // on the second.
                                            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 0, 3, 1, 3);
                                            ctx.R2 = Loads.Halfword(ctx.R4 + 32, 1608605665u);
                                            ctx.R7 = 32u;
                                            // R2 (raw) and R1 (signed) are the neighbour's
                                            // halfword 0 at R4 + 32; R5 and R0 are the current
                                            // cell's. The pick keeps the smaller.
                                            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 637543936u);
                                            ctx.R5 = Loads.Halfword(ctx.R4, 1604345760u);
                                            ctx.R6 = 0u;
                                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 3707821312u);
                                            uint temp_r1_425 = ctx.R1;
                                            uint temp_r0_426 = ctx.R0;
                                            uint temp_r1_427 = temp_r1_425 - temp_r0_426;
                                            ctx.N = (temp_r1_427 & 2147483648u) != 0u;
                                            ctx.Z = temp_r1_427 == 0u;
                                            ctx.V = (((temp_r1_425 ^ temp_r0_426) & (temp_r1_425 ^ temp_r1_427)) & 2147483648u) != 0u;
                                            if (ctx.Z || ctx.N != ctx.V)
                                            {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R2 = ctx.R5;
                                            }
                                            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 1, 4, 2, 3);
                                            ctx.R0 = ctx.R2 << 16;
                                            ctx.R0 = (uint)((int)ctx.R0 >> 16);
                                            // sp+52 is this direction's first-axis start.
                                            AGBModern.Memory.Write32(ctx.R13 + 52, ctx.R0);
                                            ctx.R7 = 2u;
                                            // R6 is the second-axis start. It is the current
                                            // cell's halfword 2, since the current cell is on the
                                            // low side.
                                            ctx.R6 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 537141252u);
                                            ctx.R2 = Loads.Halfword(ctx.R3 + 4, 1578720793u);
                                            ctx.R0 = 4u;
                                            // The neighbour's halfword 4, in R2 (raw) and R1
                                            // (signed), is set against the current one. The pick
                                            // keeps the larger.
                                            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 654583556u);
                                            ctx.R5 = Loads.Halfword(ctx.R4 + 4, 1608540128u);
                                            ctx.R7 = 4u;
                                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 3657488896u);
                                            uint temp_r1_428 = ctx.R1;
                                            uint temp_r0_429 = ctx.R0;
                                            uint temp_r1_430 = temp_r1_428 - temp_r0_429;
                                            ctx.N = (temp_r1_430 & 2147483648u) != 0u;
                                            ctx.V = (((temp_r1_428 ^ temp_r0_429) & (temp_r1_428 ^ temp_r1_430)) & 2147483648u) != 0u;
                                            if (ctx.N == ctx.V)
                                            {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R2 = ctx.R5;
                                            }
                                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 4, 0, 2);
                                            ctx.R0 = ctx.R2 << 16;
                                            ctx.R0 = (uint)((int)ctx.R0 >> 16);
                                            // R8 is the first-axis end.
                                            ctx.R8 = ctx.R0;
                                            ctx.R0 = 6u;
                                            // Until this load R3 is the neighbour pointer; the
                                            // load replaces it with the neighbour's halfword 6.
                                            // The final writes find cell j+1 again as the current
                                            // cell plus 32.
                                            ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1583373920u);
                                            ctx.R1 = 0u;
                                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 2467664661u);
                                            uint temp_r6_431 = ctx.R6;
                                            uint temp_r1_432 = temp_r6_431 + 0u;
                                            ctx.N = (temp_r1_432 & 2147483648u) != 0u;
                                            ctx.Z = temp_r1_432 == 0u;
                                            ctx.C = temp_r1_432 < temp_r6_431;
                                            ctx.V = (((temp_r6_431 ^ temp_r1_432) & (0u ^ temp_r1_432)) & 2147483648u) != 0u;
                                            // R1 = R6 passes the current halfword 2 to GetTile.
                                            ctx.R1 = temp_r1_432;
                                            // In this direction R3 holds the second-axis end (the
                                            // neighbour's halfword 6), kept at sp+84 across each
                                            // call and reloaded after it; the 0xFFFC mask is kept
                                            // in R9 instead.
                                            AGBModern.Memory.Write32(ctx.R13 + 84, ctx.R3);
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134537119u;
                                            Funcs.GetTile(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134537118u))
                                            {
                                                return;
                                            }
                                            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9, 2634915085u);
                                            // R10 carries the corner byte into the carving loops.
                                            // j is kept at sp+60.
                                            ctx.R10 = ctx.R0;
                                            ctx.R5 = Loads.Word(ctx.R13 + 52, 1162167621u);
                                            ctx.R3 = Loads.Word(ctx.R13 + 84, 3659127321u);
                                            uint temp_r5_433 = ctx.R5;
                                            uint temp_r8_434 = ctx.R8;
                                            uint temp_r0_435 = temp_r5_433 - temp_r8_434;
                                            ctx.N = (temp_r0_435 & 2147483648u) != 0u;
                                            ctx.V = (((temp_r5_433 ^ temp_r8_434) & (temp_r5_433 ^ temp_r0_435)) & 2147483648u) != 0u;
                                            if (ctx.N == ctx.V)
                                            {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                while (true)
                                                {
                                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                                    {
                                                        LibRecomp.Recomp.HandleEvents(ctx);
                                                    }
                                                    ctx.R4 = ctx.R6;
                                                    // R7 holds the next first-axis value across the
                                                    // inner calls. R6 stays the second-axis start, so R4
                                                    // is reset from it on every step.
                                                    ctx.R7 = ctx.R5 + 1;
                                                    uint temp_r6_436 = ctx.R6;
                                                    uint temp_r3_437 = ctx.R3;
                                                    uint temp_r0_438 = temp_r6_436 - temp_r3_437;
                                                    ctx.N = (temp_r0_438 & 2147483648u) != 0u;
                                                    ctx.V = (((temp_r6_436 ^ temp_r3_437) & (temp_r6_436 ^ temp_r0_438)) & 2147483648u) != 0u;
                                                    if (ctx.N == ctx.V)
                                                    {
                                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else
                                                    {
                                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                                        ctx.R2 = 65532u;
                                                        // In this direction the mask goes into R9, because
                                                        // R3 is holding the end coordinate.
                                                        ctx.R9 = ctx.R2;
                                                        while (true)
                                                        {
                                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                                            {
                                                                LibRecomp.Recomp.HandleEvents(ctx);
                                                            }
                                                            ctx.R0 = ctx.R5;
                                                            uint temp_r4_439 = ctx.R4;
                                                            uint temp_r1_440 = temp_r4_439 + 0u;
                                                            ctx.N = (temp_r1_440 & 2147483648u) != 0u;
                                                            ctx.Z = temp_r1_440 == 0u;
                                                            ctx.C = temp_r1_440 < temp_r4_439;
                                                            ctx.V = (((temp_r4_439 ^ temp_r1_440) & (0u ^ temp_r1_440)) & 2147483648u) != 0u;
                                                            ctx.R1 = temp_r1_440;
                                                            AGBModern.Memory.Write32(ctx.R13 + 84, ctx.R3);
                                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            ctx.R14 = 134537153u;
                                                            Funcs.GetTileMut(ctx);
                                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134537152u))
                                                            {
                                                                return;
                                                            }
                                                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 4, 0, 2);
                                                            ctx.R1 = Loads.Halfword(ctx.R0, 1074872337u);
                                                            ctx.R2 = ctx.R9;
                                                            ctx.R1 = ctx.R1 & ctx.R2;
                                                            ctx.R2 = 1u;
                                                            ctx.R1 = ctx.R1 | ctx.R2;
                                                            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                                            ctx.R1 = ctx.R10;
                                                            AGBModern.Memory.Write8(ctx.R0 + 9, (byte)ctx.R1);
                                                            ctx.R4 = ctx.R4 + 1;
                                                            ctx.R3 = Loads.Word(ctx.R13 + 84, 3689864174u);
                                                            uint temp_r4_441 = ctx.R4;
                                                            uint temp_r3_442 = ctx.R3;
                                                            uint temp_r0_443 = temp_r4_441 - temp_r3_442;
                                                            ctx.N = (temp_r0_443 & 2147483648u) != 0u;
                                                            ctx.V = (((temp_r4_441 ^ temp_r3_442) & (temp_r4_441 ^ temp_r0_443)) & 2147483648u) != 0u;
                                                            if (ctx.N == ctx.V)
                                                            {
                                                                break;
                                                            }
                                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                    }
                                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    ctx.R5 = ctx.R7;
                                                    uint temp_r5_444 = ctx.R5;
                                                    uint temp_r8_445 = ctx.R8;
                                                    uint temp_r0_446 = temp_r5_444 - temp_r8_445;
                                                    ctx.N = (temp_r0_446 & 2147483648u) != 0u;
                                                    ctx.V = (((temp_r5_444 ^ temp_r8_445) & (temp_r5_444 ^ temp_r0_446)) & 2147483648u) != 0u;
                                                    if (ctx.N == ctx.V)
                                                    {
                                                        break;
                                                    }
                                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                            // The current cell receives the joined box, and cell
                                            // j+1 is absorbed.
                                            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 3, 6, 6, 4);
                                            ctx.R2 = Loads.Word(ctx.R13 + 64, 454040336u);
                                            ctx.R4 = Loads.Word(ctx.R13 + 32, 20971840u);
                                            ctx.R0 = ctx.R2 - ctx.R4;
                                            ctx.R0 = ctx.R0 << 5;
                                            ctx.R5 = Loads.Word(ctx.R13 + 12, 2668732177u);
                                            ctx.R0 = ctx.R0 + ctx.R5;
                                            ctx.R7 = Loads.Word(ctx.R13 + 68, 1181304425u);
                                            ctx.R0 = ctx.R7 + ctx.R0;
                                            ctx.R1 = ctx.R13;
                                            // The halfword load of sp+52 takes its low half, the
                                            // first-axis start.
                                            ctx.R1 = Loads.Halfword(ctx.R1 + 52, 1178748482u);
                                            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                            ctx.R2 = ctx.R8;
                                            AGBModern.Memory.Write16(ctx.R0 + 4, (ushort)ctx.R2);
                                            // Halfword 2 gets R6, the current halfword 2, and
                                            // halfword 6 gets R3, the neighbour's halfword 6.
                                            AGBModern.Memory.Write16(ctx.R0 + 2, (ushort)ctx.R6);
                                            AGBModern.Memory.Write16(ctx.R0 + 6, (ushort)ctx.R3);
                                            ctx.R1 = ctx.R0;
                                            // R1 = current + 32 is cell j+1, the absorbed cell.
                                            ctx.R1 = ctx.R1 + 32;
                                            ctx.R3 = 1u;
                                            AGBModern.Memory.Write8(ctx.R1 + 18, (byte)ctx.R3);
                                            AGBModern.Memory.Write8(ctx.R0 + 18, (byte)ctx.R3);
                                            ctx.R4 = 0u;
                                            AGBModern.Memory.Write8(ctx.R1 + 11, (byte)ctx.R4);
                                            AGBModern.Memory.Write8(ctx.R1 + 17, (byte)ctx.R3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                // Reloads j+1 from sp+60 and stops the row once it reaches the inner count.
                L13:
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R5 = Loads.Word(ctx.R13 + 60, 2651168261u);
                    ctx.R10 = ctx.R5;
                    ctx.R6 = Loads.Word(ctx.R13 + 20, 3657488896u);
                    uint temp_r10_447 = ctx.R10;
                    uint temp_r6_448 = ctx.R6;
                    uint temp_r0_449 = temp_r10_447 - temp_r6_448;
                    ctx.N = (temp_r0_449 & 2147483648u) != 0u;
                    ctx.C = temp_r10_447 >= temp_r6_448;
                    ctx.V = (((temp_r10_447 ^ temp_r6_448) & (temp_r10_447 ^ temp_r0_449)) & 2147483648u) != 0u;
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            // Reloads i+1 from sp+56 and stops once it reaches the outer count.
            L14:
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                ctx.R7 = Loads.Word(ctx.R13 + 56, 473439288u);
                AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R7);
                ctx.R0 = ctx.R7;
                ctx.R1 = Loads.Word(ctx.R13 + 16, 3657488896u);
                uint temp_r0_76 = ctx.R0;
                uint temp_r1_130 = ctx.R1;
                uint temp_r0_77 = temp_r0_76 - temp_r1_130;
                ctx.N = (temp_r0_77 & 2147483648u) != 0u;
                ctx.Z = temp_r0_77 == 0u;
                ctx.C = temp_r0_76 >= temp_r1_130;
                ctx.V = (((temp_r0_76 ^ temp_r1_130) & (temp_r0_76 ^ temp_r0_77)) & 2147483648u) != 0u;
                if (ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        // The epilogue undoes the prologue in reverse: the 88 bytes of locals, then the saved
        // R8-R10, then R4-R7, then the return address.
        L15:
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // After adding 88, sp points at the copy of R8 from the second push.
            ctx.R13 = ctx.R13 + 88;
            uint temp_r0_78 = ctx.R13;
            uint temp_r12 = temp_r0_78;
            ctx.R3 = AGBModern.Memory.Read32(temp_r12, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(temp_r12 + 4, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(temp_r12 + 8, 1184974497u);
            // The three loads are one multiple-load, so one discount covers them.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r12, 3);
            ctx.R13 = temp_r0_78 + 12;
            // The saved high registers come back through R3-R5, in the same order they were pushed
            // from R5-R7.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint temp_r0_79 = ctx.R13;
            uint temp_r12_2 = temp_r0_79;
            ctx.R4 = AGBModern.Memory.Read32(temp_r12_2, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(temp_r12_2 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(temp_r12_2 + 8, 1191200512u);
            // R4-R7 come back from the first push in the order they were stored.
            ctx.R7 = AGBModern.Memory.Read32(temp_r12_2 + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r12_2, 4);
            ctx.R13 = temp_r0_79 + 16;
            uint temp_r0_80 = ctx.R13;
            uint temp_r12_3 = temp_r0_80;
            // The saved LR is popped into R0 and used only as the jump target.
            ctx.R0 = AGBModern.Memory.Read32(temp_r12_3, 0u);
            ctx.R13 = temp_r0_80 + 4;
            uint temp_r12_5 = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(temp_r12_5, (temp_r12_5 & 1u) != 0);
            // If the popped address equals the entry LR, this is a plain return. A different
            // target inside 134535370..134537275, the span that holds every resume address used
            // above, throws. Any other target goes through IndirectJump.
            if ((temp_r12_5 & 4294967294u) != return_address)
            {
                // The subtraction is unsigned, so one compare checks both ends. 134537275 -
                // 134535370 = 1905 falls inside, while 134535369 wraps to 4294967295 and falls
                // outside.
                if (((temp_r12_5 & 4294967294u) - 134535370u) < 1906u)
                {
                    throw LibRecomp.Recomp.JumpError("CreateGridCellConnections", 134537268u, temp_r12_5);
                }
                LibRecomp.Recomp.IndirectJump(ctx, temp_r12_5);
            }
        }
    }
}
